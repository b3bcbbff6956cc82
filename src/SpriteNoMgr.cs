/*
 * Shows the parent note's number plus one with up to two digit sprites, recomputed each frame. A
 * tens digit of 0 is hidden, and the shown digits are shifted left by an amount that depends on
 * how many appear.
 */
using UnityEngine;

public class SpriteNoMgr : MonoBehaviour
{
    // スプライトにてノーツ番号を表示する

    private const int MAX_DIGIT = 2;
    private const float POS_OFFSET = 0.3f;
    [SerializeField]
    public Sprite[] noSprite;           // ノーツ番号を表示するスプライト
    private SpriteRenderer[] sRender;   // 各桁の表示に使うスプライトレンダラー
    private Transform[] childObj;       // 子オブジェクト（１０の位、１００の位...）
    public int no;                          // ノーツ番号
    private Notes note;

    void Start()
    {
        childObj = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            childObj[i] = transform.GetChild(i);
        }

        sRender = gameObject.GetComponentsInChildren<SpriteRenderer>();
        note = gameObject.GetComponentInParent<Notes>();
    }

    void Update()
    {

        int temp = 0;               // 表示したいノーツ数
        int digit = 0;              // 表示する桁数
        int childCount = 0;         // 実際にアクティブにする子オブジェクトの数
        Vector2 noEachPos = Vector2.zero;   // 各子オブジェクトの表示位置
        Vector2 noBasePos = Vector2.zero;   // 子オブジェクトの表示位置の基準
        // The display is one-based, so noteNo 0 shows as 1.
        temp = note.noteNo + 1;
        // 2桁分回す
        for (int i = 0; i < MAX_DIGIT; i++)
        {
            // Pass i reads the digit worth 10 to the power i.
            digit = temp % 10;   // 各桁の値に
            temp /= 10;          // 桁を下げる

            sRender[i].sprite = noSprite[digit];        // 該当するスプライトを貼る
            // 表示を簡素化
            if (i == 1 && digit == 0)                   // 2桁目が0ならば2桁目の表示は無くす
            {
                sRender[i].sprite = null;
                break;
            }

            // 表示位置調整
            {
                childCount++;
                noBasePos.x = POS_OFFSET * i;
                noEachPos = noBasePos;
            }
        }

        // Example: one digit gives a step of 0.15, so child 0 sits at x -0.15. For 10, noEachPos
        // starts at 0.3 and the step is 0.3, so child 0 is at 0 and child 1 at -0.3.
        noBasePos.x = POS_OFFSET * childCount / 2f;
        for (int i = 0; i < childCount; i++)
        {
            noEachPos -= noBasePos;
            childObj[i].localPosition = noEachPos;
        }
    }
}

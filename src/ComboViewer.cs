/*
 * Splits the current combo into at most three digits each frame and puts the matching digit sprite
 * on each renderer. Leading zeros are hidden, the shown digits are shifted left, and all digits
 * stay transparent until the combo reaches 3.
 */
using UnityEngine;

/// <summary>
/// Draws the combo (ScorePool.nowCombo) as no with up to three digit sprites. Child 0 holds the ones digit.
/// </summary>
public class ComboViewer : MonoBehaviour
{
    private const int MAX_DIGIT=3;      //  表示できる最大桁
    private const float POS_OFFSET = 0.35f;
    [SerializeField]
    public Sprite[] noSprite;           // 実コンボを表示するスプライト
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
        // The combo is read fresh from ScorePool each frame, so the display follows it without any
        // event.
        no = ScorePool.nowCombo;
        temp = no;
        // MAX_DIGIT桁分回す
        for (int i = 0; i < MAX_DIGIT; i++)
        {
            // temp is divided by 10 on each pass, so pass i reads the digit worth 10 to the power
            // i.
            digit = temp % 10;   // 各桁の値に
            temp /= 10;          // 桁を下げる

            sRender[i].sprite = noSprite[digit];        // 該当するスプライトを貼る
            // 表示を簡素化
            if (i == 2 && digit == 0)                   // 3桁目が0ならば3桁目の表示は無くす
            {
                sRender[i].sprite = null;
                break;
            }
            // For 105 the middle 0 stays because no is at least 100. For 5 it is blanked and the
            // loop stops with one digit shown.
            if (i == 1 && no < 100 && digit == 0)               // 2桁目が0 かつ回数が100回未満の場合は2桁目の表示無くす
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

        // Example for combo 42: two digits are shown, and noEachPos starts at 0.35. Each step
        // subtracts 0.7, so child 0 sits at x -0.35 and child 1 at x -1.05.
        noBasePos.x = POS_OFFSET * childCount ;
        for (int i = 0; i < childCount; i++)
        {
            noEachPos -= noBasePos;
            childObj[i].localPosition = noEachPos;
        }

        // アルファ値を調整
        Color clr = Color.white;
        clr.a=0f;

        // Combos of 0 to 2 are fully transparent; from 3 upward the digits show at alpha 0.7.
        if (no >= 3)
        {
            clr.a=0.7f; 
        }


        // The colour goes on every renderer found, including the blanked ones.
        for (int k = 0; k < sRender.Length; k++)
        {
            sRender[k].color = clr;
        }
    }
}

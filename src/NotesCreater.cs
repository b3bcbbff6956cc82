/*
 * Builds one set of MAX_NOTES notes from random placement patterns. Notes are taken in groups of
 * ONE_PATTERN. Each group picks a random pattern row and places its notes at that row's offsets
 * from the group's own base point. Base points lie at minus and plus a quarter of the screen width
 * on the x axis. Each note gets its loop index as noteNo and is registered with NoteManager under
 * that index.
 */
using UnityEngine;

public class NotesCreater : MonoBehaviour
{
    public const int MAX_NOTES = 8;

    [SerializeField]
    private GameObject[] noteObj;
    private PatternLoader data;             // ノーツパターンのデータ
    private const int BASE_POSITIONS=2;     // 基準位置の数
    private Vector2[] BASE_POS;             // ノーツパターンを描画する際の基準位置座標
    public static int notesType;            // ノーツの種類（Prefab）

    // Use this for initialization
    void Start()
    {
        data = GetComponent<PatternLoader>();
        BASE_POS = new Vector2[BASE_POSITIONS];

        // ノーツ生成の基準位置を決める
        for (int i = 0; i < BASE_POSITIONS; i++)
        {
            BASE_POS[i].Set(ScreenCoord.SC_WID / 4f, 0f);    // x:CamWidth/4.y:Camcenter
            // i 0 gives -SC_WID/4 and i 1 gives +SC_WID/4; for example, a width of 10 gives x -2.5
            // and 2.5.
            BASE_POS[i].x *= (-1 + 2 * i);                   // -,+の順に並ぶ。パターンに合わせて調整。
        }
    }

    public static void SetNotesType(int type)
    {
        notesType = type;
    }

    /// <summary>
    /// ノーツパターンデータを使用して、ノーツを生成する
    /// </summary>
    public void CreateNotes()
    {
        Vector2 actualPos = Vector2.zero;
        GameObject temp;
        Notes note;
        int patternNo = 0;  // パターンデータ内のどのパターン行を読んでいるか指定するのに使用

        // With 8 notes and 4 per pattern, notes 0 to 3 use base 0 and notes 4 to 7 use base 1. i /
        // ONE_PATTERN must stay below BASE_POSITIONS.
        for (int i = 0; i < MAX_NOTES; i++)
        {
            // パターンが変わったら新しいパターン行でノーツを出現させる
            if (i % data.ONE_PATTERN == 0)
            {
                // Integer Random.Range excludes its upper bound, so any row from 0 to
                // PATTERN_AMOUNT - 1 can be picked.
                patternNo = Random.Range(0, data.PATTERN_AMOUNT);
            }
            // 基準位置 + パターンのノーツ数値 = ノーツ生成位置
            actualPos = BASE_POS[i / data.ONE_PATTERN] + data.pattern[patternNo, i % data.ONE_PATTERN];

            // notesType picks the prefab and must be a valid index into noteObj.
            temp = Instantiate(noteObj[notesType], actualPos, Quaternion.identity) as GameObject;
            note = temp.GetComponent<Notes>();

            // 番号設定、配列に代入
            note.noteNo = i;
            NoteManager.setNotes(i, note);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

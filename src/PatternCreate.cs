/*
 * Tool for drawing note patterns with the mouse. A press spawns a note prefab at the cursor,
 * dragging moves it, and releasing fixes it. After four notes, AnalyzePattern finds their centroid
 * and stores each note's offset from it. A appends the offsets as text to an accumulated string,
 * and S writes that string through TextIO. Delete destroys one object found by name and steps the
 * count back.
 */
using UnityEngine;

public class PatternCreate : MonoBehaviour
{
    private const int PATTERN_NOTES = 4;
    private const string noteObj = "note";

    [SerializeField]
    private GameObject note;

    private Vector2[] notesPos;     // ノーツの発生する座標
    private Vector2 center;         // パターン配置の重心
    private Vector2[] patternVec;   // 各ノーツの重心からの距離と角度
    private int notesCount;
    private GameObject settingNote;
    private string dstPattern;

    // Use this for initialization
    void Start()
    {
        notesPos = new Vector2[PATTERN_NOTES];
        patternVec = new Vector2[PATTERN_NOTES];
        notesCount = 0;
    }

    /// <summary>
    /// パターンを解析し重心からの距離、角度を格納
    /// </summary>
    void AnalyzePattern()
    {
        Vector2 sum = Vector2.zero;

        for (int i = 0; i < PATTERN_NOTES; i++)
        {
            sum += notesPos[i];
        }

        // Example: notes at (0,0), (2,0), (0,2) and (2,2) give center (1,1) and offsets (-1,-1),
        // (1,-1), (-1,1) and (1,1).
        center = sum / PATTERN_NOTES;
        Instantiate(note, center, Quaternion.identity);

        for (int i = 0; i < PATTERN_NOTES; i++)
        {
            patternVec[i] = notesPos[i] - center;
            Debug.DrawRay(center, patternVec[i]);
        }
    }

    /// <summary>
    /// パターンデータを文字列に変換し、作成したデータ文字列に記録
    /// </summary>
    void AddPattern()
    {
        string str;
        string temp = string.Empty;

        for (int i = 0; i < PATTERN_NOTES; i++)
        {
            // The pairs are written as x,y joined by ':' and ended with ';', the layout
            // PatternLoader splits on, e.g. -1,-1:1,-1:-1,1:1,1;
            temp += patternVec[i].x + "," + patternVec[i].y;
            if (i < PATTERN_NOTES - 1)
            {
                temp+=":";
            }
        }

        str = temp+';';
        Debug.Log(str);
        // dstPattern starts as null; string concatenation treats null as empty, so the first add
        // yields just str.
        dstPattern += str;
    }

    void SavePattern()
    {
        TextIO.OutputText(dstPattern);
    }

    private void NoteSet()
    {
        Vector2 mousePos = Vector2.zero;

        if (notesCount < PATTERN_NOTES)
        {
            // The press frame is handled by this branch, drag frames by the next, and the release
            // frame by the last.
            if (Input.GetMouseButtonDown(0))
            {
                // The z of the world point is dropped on assignment to the Vector2.
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                notesPos[notesCount] = mousePos;

                settingNote = Instantiate(note, mousePos, Quaternion.identity) as GameObject;
            }
            else if (Input.GetMouseButton(0))
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                notesPos[notesCount] = mousePos;

                settingNote.transform.position = notesPos[notesCount];
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // Only a release moves on to the next slot, so the note being dragged can keep
                // changing until then.
                notesCount++;

                if(notesCount >= PATTERN_NOTES)
                {
                    AnalyzePattern();
                }
            }
        }
    }
    
    private void NoteDelete()
    {
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            GameObject dn = GameObject.Find("dummynote(Clone)");
            Destroy(dn);

            // The count never goes below 0.
            if (notesCount > 0)
            {
                notesCount--;
            }
        }
    }

    void Update()
    {

        NoteSet();
        NoteDelete();

        // A and S are read only while all four notes are placed.
        if (notesCount >= PATTERN_NOTES)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                AddPattern();
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                SavePattern();
            }
        }
    }
}

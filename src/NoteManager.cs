/*
 * Keeps the live notes in a static array indexed by note number and runs rounds of notes. Once the
 * intro has ended, every frame the array is empty either creates a new set while seek is within
 * noteEnd, or raises MainGame.gameEnd after it. NotesCreater registers notes through setNotes, and
 * each note clears its own slot through NoteDestroy when destroyed.
 */
using UnityEngine;

public partial class NoteManager : MonoBehaviour
{
    private static Notes[] frontNotes;
    private static Notes[] backNotes;
    private static NotesCreater creater;


    void Start()
    {
        // One slot per note, indexed by noteNo.
        frontNotes = new Notes[NotesCreater.MAX_NOTES];
        backNotes = new Notes[NotesCreater.MAX_NOTES];
        creater = GetComponent<NotesCreater>();
    }

    // 次アクティブにするべきノーツをアクティブにする
    public static void NoteActivate(int beatNo)
    {

        // int.MaxValue means none found; after the scan temp holds the smallest noteNo among the
        // live notes. Example: if notes 3, 5 and 6 remain, note 3 is activated.
        int temp = int.MaxValue;
        // はじめに番号確認
        for (int i = 0; i < NotesCreater.MAX_NOTES; i++)
        {
            // ノーツ配列走査中に現在あるノーツのなかで一番若い番号をもつものを読む
            if (frontNotes[i] && temp >= frontNotes[i].noteNo)
            {
                temp = frontNotes[i].noteNo;
            }
        }
        // 番号は読まれたかどうか
        if (temp < NotesCreater.MAX_NOTES)
        {
            // temp is used as an array index, which relies on each note sitting in the slot equal
            // to its noteNo, as CreateNotes arranges.
            frontNotes[temp].Activate();
        }

    }

    public static void NoteCreate()
    {
        // creater is set in Start, so this needs that Start to have run.
        creater.CreateNotes();
    }

    void Update()
    {
        if (!MainGame.isIntro)
        {
            // Within the chart an emptied set is replaced at once; past noteEnd, the next empty
            // check ends the game.
            if (MusicManager.seek <= MusicInfo.currentMusicInfo.noteEnd)
            {
                if (CheckNext())
                {
                    NoteCreate();
                }
            }
            else
            {
                if (CheckNext())
                {

                    MainGame.gameEnd = true;
                }
            }
        }
    }

    /// <summary>
    /// 消滅したノーツを配列から外す
    /// </summary>
    /// <param name="index">ノーツ番号</param>
    public static void NoteDestroy(int index)
    {
        // Called from Notes.OnDestroy.
        frontNotes[index] = null;
    }

    public static void setNotes(int index, Notes note)
    {
        frontNotes[index] = note;
    }

    /// <summary>
    /// True once every slot is empty: all notes of the set were hit or missed.
    /// </summary>
    private static bool CheckNext()
    {
        for (int i = 0; i < NotesCreater.MAX_NOTES; i++)
        {
            if (frontNotes[i])
            {
                return false;
            }
        }
        return true;
    }
}

/*
 * Tool for recording a song's chart timing. Space starts the selected clip. The first left click
 * records the note start and the second records the end. Pressing B during playback opens a 10
 * second window that counts B presses to estimate BPM. Once the end is set, Delete clears the
 * recording, A builds the START, END and BPM text, and S writes it out through TextIO, but only
 * after A.
 */
using UnityEngine;

public class MusicInfoCreater : MonoBehaviour
{

    [SerializeField]
    private AudioClip[] clips;
    [SerializeField]
    private int clipNo;
    private float startPos;     // 記録した譜面スタート地点
    private float endPos;       // 記録した譜面終了地点
    private bool isPlaying;
    private bool isStartPosSet;
    private bool setEnd;
    private bool isSaveAvilable;
    private MusicManager mMgr;

    private string dst;         // 記録したデータ文字列を格納

    private float timeCount;    // タイムカウント（ビート解析用）
    private int beat;           // タップした回数（ビート解析用）
    private float BPM;          // 曲のBPM数
    private bool isBeatAnalyzing;
    private bool beatFinish;
    private void Start()
    {
        mMgr = SystemObject.music.GetComponent<MusicManager>();
        isPlaying = false;
        isStartPosSet = false;
        setEnd = false;
        isSaveAvilable = false;
        
        // clipNo must be a valid index into clips. The clip goes into the shared MusicManager.
        MusicManager.SetMusic(clips[clipNo]);
    }

    /// <summary>
    /// データの記録開始、終了
    /// </summary>
    private void dataSet()
    {
        if (!isPlaying)
        {
            // スペースキーで曲の再生開始
            if (Input.GetKeyDown(KeyCode.Space))
            {
                mMgr.MusicPlay();
                isPlaying = true;
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!isStartPosSet)
                {
                    // seek is the playback time that MusicManager copies from its AudioSource each
                    // frame.
                    startPos = MusicManager.seek;
                    Debug.Log("NoteStart = " + startPos);
                    isStartPosSet = true;
                }
                else
                {
                    endPos = MusicManager.seek;
                    Debug.Log("NoteEnd = " + endPos);
                    // Once setEnd is raised, Update stops calling dataSet, so this is the last
                    // click recorded.
                    setEnd = true;
                }
            }

            // beatFinish is not cleared by Delete, so BPM is measured once per run.
            if (!beatFinish)
            {
                BeatAnalyze();
            }
        }
    }

    /// <summary>
    /// ビートを解析しBPM数を求める
    /// </summary>
    private void BeatAnalyze()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            // The press that is counted also opens the window.
            beat++;
            isBeatAnalyzing = true;
        }
        if (isBeatAnalyzing)
        {
            Debug.Log("BeatAnalizing...");
            timeCount += Time.deltaTime;
            if (timeCount >= 10f)
            {
                beatFinish = true;
                // Taps in 10 s times 6 gives beats per minute; for example, 20 taps give 120 BPM.
                BPM = beat * (60f / 10f);
                Debug.Log("BPM=" + BPM);
            }
        }
    }

    void Update()
    {
        if (!setEnd)
        {
            dataSet();
        }
        else
        {
            // 記録終了後、デリートキーが押されたらデータ消す
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                // beat, timeCount and BPM keep their values.
                isPlaying = false;
                isStartPosSet = false;
                setEnd = false;
                mMgr.MusicStop();
                startPos = 0;
                endPos = 0;
                Debug.Log("dataDeleted");
            }
            // セーブ準備
            else if (Input.GetKeyDown(KeyCode.A))
            {
                AddText();
                isSaveAvilable = true;
            }
            // セーブ
            else if (Input.GetKeyDown(KeyCode.S) && isSaveAvilable)
            {
                SaveText();
            }
        }
    }

    void OnGUI()
    {
        // Shows the clip length and the current playback position in seconds while picking the
        // start and end.
        GUI.Label(new Rect(0, 0, 100, 100), "Length:" + clips[clipNo].length + "Now:" + MusicManager.seek);
    }


    private void AddText()
    {
        // The text matches the keys and separators MusicInfoLoader reads, e.g.
        // START=12.5;END=95.2;BPM=120;. float.ToString uses the current culture, as float.Parse
        // there does.
        string startPosStr="START=" + startPos.ToString()+';' ;
        string endPosStr = "END=" + endPos.ToString() + ';';
        string bpm = "BPM=" + BPM.ToString() + ';';

        dst = startPosStr + endPosStr + bpm;
        
        Debug.Log(dst);
    }

    private void SaveText()
    {
        TextIO.OutputText(dst);
        Debug.Log("saved");
    }
}

/*
 * Counts beats from the current song's BPM and frame time, starting one beat before the song's
 * noteStart. Each whole beat advances a step counter that wraps through 0 to 7 and requests a
 * background ripple. While the step is below 7, every frame asks NoteManager to activate the
 * lowest-numbered remaining note. At step 7 it does so only while oneBeatFlg is raised, and that
 * activation lowers the flag. The flag is raised again when the counter passes step 0, or when
 * note number 0 is destroyed.
 */
using UnityEngine;

public class BeatManager : MonoBehaviour
{

    private static float beatMag;       // 現在の拍の割合
    private float timeCount;            // 拍頭からの経過時間
    private static float oneBeat;       // 一拍の秒数
    private static float nextPos;       // 次の拍の位置の秒数
    private static int beatNo;          // 1拍に対して8に分けて、現在の数
    private static bool beatStartFlg;   // 拍チェックスタートフラグ
    public static bool oneBeatFlg;      // 1拍のフラグ

    public static float nowBeatMag
    {
        get
        {
            return beatMag;
        }
    }

    public static float nextBeatPos
    {
        get
        {
            return nextPos;
        }
    }

    public static int nowBeatNo
    {
        get
        {
            return beatNo;
        }
    }

    public static bool isBeat
    {
        get
        {
            return beatStartFlg;
        }
    }

	void Start()
    {
        // Example: 120 BPM gives 2 beats per second, so oneBeat is 0.5 s.
        float secondBeat = MusicInfo.currentMusicInfo.bpm / 60f;    // 1秒に何拍かを算出
        oneBeat = 1 / secondBeat;                                   // 一拍当たりの秒に直す
        beatStartFlg = false;
        beatMag = 0f;
        beatNo = 0;
    }

    /// <summary>
    /// 拍子計算
    /// </summary>
    private void Beat()
    {
        timeCount += Time.deltaTime;
        // 1拍経過時にカウントを戻す。
        if (timeCount >= oneBeat)
        {
            // Subtracting keeps the overshoot, so beats don't drift over time. A frame longer than
            // a beat still advances only one step.
            timeCount -= oneBeat;
            if (beatNo == 0)
            {
                oneBeatFlg = true;
            }
            beatNo++;
            // The flag is raised when the counter leaves 0, before it moves to 1; the counter
            // cycles 0 to 7.
            beatNo %= 8;
            BackGround.RippleEmit();
        }
        // カウント値を1拍の何割経過しているかの値に変換
        beatMag = timeCount / oneBeat;
    }

	void Update()
    {
        // Counting starts one beat early, so the first whole beat falls near noteStart.
        if (MusicManager.seek >= MusicInfo.currentMusicInfo.noteStart - oneBeat)
        {
            beatStartFlg = true;
            Beat();
            // 拍子に従ってノーツをActiveにする
            if (beatNo < 7)
            {
                // This runs on every frame, not only on the beat; NoteActivate keeps choosing the
                // same note until that note is gone.
                NoteManager.NoteActivate(beatNo);
            }
            else if (beatNo == 7 && oneBeatFlg)
            {
                NoteManager.NoteActivate(beatNo);
                oneBeatFlg = false;
            }
        }
    }

}

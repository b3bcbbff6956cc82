/*
 * Starts gameplay once the intro message is done: it creates the first note set and starts the
 * music. Its own introEnd guard makes this happen only once. After gameEnd is raised, the music
 * volume falls linearly and a fade to the Result scene is requested. ScorePool is reset in Start.
 */
using UnityEngine;

public class MainGame : MonoBehaviour
{

    private const float MUSIC_FADE_TIME=3f;
    private MusicManager musicMgr;
    private float timeCount;
    private static bool introEnd;
    public static bool gameEnd;

    /// <summary>
    /// This stays true until this component has seen the intro finish. NoteManager waits on it
    /// before it checks notes.
    /// </summary>
    public static bool isIntro
    {
        get
        {
            return !introEnd;
        }
    }

	void Start()
    {
        print(SystemObject.music);
        // SystemObject.music must already exist and carry a MusicManager when this Start runs.
        musicMgr = SystemObject.music.GetComponent<MusicManager>();
        introEnd = false;
        gameEnd = false;
        ScorePool.Init();
	}

    void Update()
    {

        // ゲーム開始
        if (GameIntro.introEnd && !introEnd)
        {
            // ノーツ生成
            NoteManager.NoteCreate();

            // 音楽流す
            musicMgr.MusicPlay();

            // ゲームメインチェックをスタート
            introEnd = true;
        }

        if (gameEnd)
        {
            timeCount += Time.deltaTime;
            // The music fades over MUSIC_FADE_TIME seconds after gameEnd. FadeStart is then called
            // every frame but only acts once.
            float rate = timeCount / MUSIC_FADE_TIME;

            if (timeCount >= MUSIC_FADE_TIME)
            {
                Fader.FadeStart("Result", 1f);
            }

            Debug.Log(ScorePool.susseccNote);

            // Example: 1.5 s after gameEnd, rate is 0.5, so the volume is 0.5.
            musicMgr.SetVolume(1f - rate);
        }
    }

}

/*
 * Fades a UI Image to opaque white over a given time, lowers an optional AudioSource's volume in
 * step with it, then loads the named scene. FadeStart only writes static fields that this
 * instance's Update reads, so any script can start the fade. A second call during a fade is
 * ignored. Start resets that shared state, so a request made before Start runs is lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fader : MonoBehaviour
{

    [SerializeField]
    private AudioSource audio;  // フェードしながら止める音源

    private Image img;
    private static Color color;
    private static float fadeTime;
    private static string scName;
    private static float timeCount;
    private static bool isFade;

    // Use this for initialization
    void Start()
    {
        img = GetComponent<Image>();
        color = Color.white;
        color.a = 0;
        img.color = color;
        timeCount = 0;
        isFade = false;
        scName = string.Empty;
        fadeTime = 0f;
    }

    /// <summary>
    /// フェードを開始する
    /// </summary>
    /// <param name="sceneName">遷移先のシーン名</param>
    /// <param name="time">フェードにかかる時間</param>
    public static void FadeStart(string sceneName, float time)
    {
        // The guard makes repeated calls harmless, such as the one MainGame makes every frame.
        if(!isFade)
        {
            fadeTime = time;
            scName = sceneName;
            isFade = true;
            color.a = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isFade)
        {
            timeCount += Time.deltaTime;
            // Example: 0.25 s into a 1 s fade gives alpha 0.25 and volume 0.75; the ratio can pass
            // 1 on the last frame.
            float clr = timeCount / fadeTime;
            color.a = clr;
            if(audio)
            {
                audio.volume = 1 - clr;
            }
            img.color = color;

            if (timeCount >= fadeTime)
            {
                img.color = Color.white;
                Application.LoadLevel(scName);
                // timeCount keeps its value here; only Start zeroes it.
                isFade = false;
            }
        }
    }
}

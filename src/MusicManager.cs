/*
 * Wraps one AudioSource and keeps its reference, clip, loudness and playback time in static
 * fields, so other scripts use static members without a reference. Awake must run before SetMusic,
 * MusicPlay and the other members, since they all use the cached source. Each frame, Update
 * samples the listener output into a mean-square loudness and copies the source's playback time
 * into seek.
 */
using UnityEngine;
using System.Linq;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    // ゲーム内で使用される楽曲データオブジェクト
    private static AudioSource audio;
    private static AudioClip clip;
    // 現在のボリューム量
    private static float volume;
    // 現在の曲の再生位置
    private static float seekPos;
    
    private static bool isPlaying;

    /// <summary>
    /// GetOutputData needs a power-of-two sample count, and 1024 is one.
    /// </summary>
    private float[] waveData = new float[1024];

    void Awake()
    {
        audio = GetComponent<AudioSource>();        // バックグラウンド再生に用いる
    }

    /// <summary>楽曲の再生準備、再生</summary>
    public void MusicPlay()
    {
        // Stopping first makes playback restart from the beginning of the clip given to SetMusic.
        audio.Stop();               // デフォルトで流してないよね
        audio.clip = clip;          // セット完了
        audio.Play();               // 流せ
        isPlaying = true;
    }

    /// <summary>楽曲の再生を停止します</summary>
    public void MusicStop()
    {
        audio.Stop();
        isPlaying = false;
    }

    /// <summary>楽曲の再生音量を設定します</summary>
    public void SetVolume(float vol)
    {
        audio.volume = vol;
    }

    /// <summary>音量値を取得</summary>
    public static float musicVol
    {
        get
        {
            return volume;
        }
    }

    /// <summary>楽曲の現在再生位置を取得</summary>
    public static float seek
    {
        get
        {
            return seekPos;
        }
    }

    /// <summary>
    /// ゲーム内で使用している楽曲管理用のオーディオソースを取得
    /// </summary>
    public static AudioSource managedSource
    {
        get { return audio; }
    }

    //アプリケーション休止
    void OnApplicationPause()
    {
        print("pause");
        // isPlaying stays true here, so regaining focus resumes the song.
        audio.Pause();
    }

    //アプリケーション再開
    void OnApplicationFocus(bool focus)
    {
        print(focus);
        // MusicStop clears isPlaying, so a stopped song is not resumed on focus.
        if (focus && isPlaying)
        {
            audio.Play();
        }
    }

    // 再生する曲の設定
    public static void SetMusic(AudioClip source)
    {
        audio.Stop();
        audio.clip = source;
        clip = source;
    }

    public AudioSource GetAudio()
    {
        return audio;
    }

    /// <summary>
    /// Reads channel 1 of the mixed output, sums the squared samples and divides by 1024. Example:
    /// a steady amplitude of 0.5 gives 0.25 per sample, so volume is 0.25. seek is in seconds and
    /// is only refreshed here.
    /// </summary>
    void Update()
    {
        // それの配列を取り出す（テンプレ的な）
        AudioListener.GetOutputData(waveData, 1);   // バックグラウンド再生中も値取れる(Date.4/7)

        // それの二乗の総和
        volume = waveData.Select(x => x * x).Sum();

        // 正規化して返す
        volume /= waveData.Length;                  // 個数に応じて正規化（過剰な値抑止）

        // 現在再生位置を取得（曲の内部置が見たいだけ）
        seekPos = audio.time;
    }

}

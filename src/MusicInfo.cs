/*
 * Static store for the loaded song list and the chosen song. SetMusic must run before GetMusic or
 * SetCurrent, since both index into that array; MusicInfoLoader calls it in Awake. SetCurrent
 * stores the index and the entry that currentMusicInfo returns.
 */
using UnityEngine;

/// <summary>
/// 選んだ曲のデータを保持し
/// 曲のデータ外部に出力可能
/// </summary>
public class MusicInfo : MonoBehaviour
{

    public static MusicData[] musics;      // 音楽情報格納
    private static MusicData current;       // 選択された音楽の情報
    private static AudioClip nowClip;       // 現在の音楽
    private static int nowMusic;

    public static MusicData currentMusicInfo
    {
        get
        {
            return current;
        }
    }

    // 外部から音楽データを設置
    public static void SetMusic(MusicData[] data)
    {
        musics = data;
    }

    // 設置した音楽データ取り出し
    public static MusicData GetMusic(int index)
    {
        return musics[index];
    }

    public static void SetCurrent(int index)
    {
        nowMusic = index;
        current = musics[index];
    }

    public static void SetClip(AudioClip clip)
    {
        nowClip = clip;
    }
}

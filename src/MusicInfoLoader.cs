/*
 * Parses a text asset into the song list in Awake. Songs are separated by commas, the fields of a
 * song by semicolons, and each field is KEY=value. Newlines are removed first, so line breaks
 * carry no meaning. NAME, START, END, BPM and DIFFICULITY are read and other keys are skipped. The
 * resulting array is handed to MusicInfo.SetMusic.
 */
using UnityEngine;

/// <summary>
/// 読み込んだ譜面情報を独自の形に分割
/// </summary>
public class MusicInfoLoader : MonoBehaviour
{
    [SerializeField]
    private TextAsset infoData;

	void Awake()
    {
        // 一旦改行を除去
        string str = infoData.ToString().Replace("\r", string.Empty).Replace("\n", string.Empty);

        // 第一階層（曲単位）の区切りを削除
        string[] sepdl = str.Split(',');

        // 第二階層（曲情報単位）の区切りを削除
        string[] depdl;
        // 第三階層（曲情報の値単位）の区切りを削除
        string[] csvdl;

        // レベルデータ代入用。配列確保数は(sepdl.Length)個
        MusicData[] lvData = new MusicData[sepdl.Length];

        // Example: "NAME=A;BPM=120;,NAME=B;" gives two entries. A trailing comma adds one more
        // entry whose fields keep their default values.
        for (int i = 0; i < sepdl.Length; i++)
        {
            depdl = sepdl[i].Split(';');      // セミコロン分け

            for (int j = 0; j < depdl.Length; j++)
            {
                // Empty pieces come from a trailing or doubled ';'.
                if (depdl[j] == string.Empty) { continue; }//値が無い場合はスルー
                
                csvdl = depdl[j].Split('=');           // "="分け   1つとは限らない

                // A value that itself contains '=' is cut at that sign. A field with no '=' has
                // only a key and matches no case.
                switch (csvdl[0])
                {
                    case "NAME":
                        lvData[i].name = csvdl[1];
                        break;
                    case "START":
                        // float.Parse uses the current culture and throws on text it cannot read.
                        lvData[i].noteStart = float.Parse(csvdl[1]);
                        break;
                    case "END":
                        lvData[i].noteEnd = float.Parse(csvdl[1]);
                        break;
                    case "BPM":
                        lvData[i].bpm = float.Parse(csvdl[1]);
                        break;
                    case "DIFFICULITY":
                        lvData[i].difficulity = int.Parse(csvdl[1]);
                        break;
                }
            }
        }
        MusicInfo.SetMusic(lvData);
    }

    void Update()
    {

    }

}

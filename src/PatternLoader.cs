/*
 * Parses the pattern text asset in Start into a grid of note offsets. Patterns are separated by
 * ';', the four notes of a pattern by ':', and x from y by ','. The piece after the last ';' is
 * dropped, so the text must end with ';' after the final pattern.
 */
using UnityEngine;

public class PatternLoader : MonoBehaviour
{
    private const int ONE_PATTERN_NOTES = 4;
    [SerializeField]
    private TextAsset ptn;              // テキストファイル入力
    private Vector2[,] patternData;     // ノーツ配置のパターン入れる（行：パターンの種別　列：各パターンデータノーツ数）
    private int PATTERNS;               // ノーツ配置パターンの総数

    public int ONE_PATTERN
    {
        get
        {
            return ONE_PATTERN_NOTES;
        }
    }

    public int PATTERN_AMOUNT
    {
        get
        {
            return PATTERNS;
        }
    }

    public Vector2[,] pattern
    {
        get
        {
            return patternData;
        }
    }

    void Start()
    {
        string str = ptn.text;
        string[] str0 = str.Split(';');
        string[] str1;
        Vector2 vec = Vector2.zero;
        // Example: "a;b;" splits into three pieces with the last one empty, giving 2 patterns.
        PATTERNS = str0.Length - 1;     // 改行のためノーツ数合わせのため

        patternData = new Vector2[PATTERNS, ONE_PATTERN_NOTES];

        for (int i = 0; i < PATTERNS; i++)
        {
            str1 = str0[i].Split(':');

            // Each pattern needs at least four ':'-separated entries; any extra ones are ignored.
            for (int j = 0; j < ONE_PATTERN_NOTES; j++)
            {
                string[] str2 = str1[j].Split(',');
                vec.x = float.Parse(str2[0]);
                vec.y = float.Parse(str2[1]);
                patternData[i, j] = vec;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

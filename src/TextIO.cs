using UnityEngine;
using System.IO;

public class TextIO : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 指定した文字列を書き込む
    /// </summary>
    /// <param name="str">書き込む文字列</param>
    public static void OutputText(string str)
    {
        // FileMode.Create overwrites the file. Both tools write pattern.txt relative to the
        // working directory.
        FileStream f = new FileStream("pattern.txt", FileMode.Create);
        StreamWriter w = new StreamWriter(f);
        w.Write(str);
        w.Close();
    }

    // Update is called once per frame
    void Update()
    {

    }

}

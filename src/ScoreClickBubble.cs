/*
 * Counts the shown number up by one per frame toward ScorePool.susseccNote and raises the static
 * endFlg once it has caught up, which ResultMain waits on before its prompt appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreClickBubble : MonoBehaviour {

    int count;
    Text txt;
    static bool isCountEnd;

    public static bool endFlg
    {
        get { return isCountEnd; }
    }

	// Use this for initialization
	void Start () {
        count = 0;
        isCountEnd = false;
        txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        if (ScorePool.susseccNote > count)
        {
            count++;
        }
        else
        {
            isCountEnd = true;
        }
        txt.text = count.ToString();
	}
}

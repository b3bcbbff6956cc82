/*
 * Blinks a result prompt once the clicked-note count has finished counting up, and fades to
 * StageSelect on a click after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultMain : MonoBehaviour {

    [SerializeField]
    GameObject obj;

    Text text;

    Color color;

    float timeCount;

    float freqTime = 1;

	// Use this for initialization
	void Start () {
        text = obj.GetComponent<Text>();
        color = Color.black;
        color.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (ScoreClickBubble.endFlg)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Fader.FadeStart("StageSelect", 1);
            }
            timeCount += Time.deltaTime;
            float frac = timeCount / freqTime;
            // With freqTime 1, sin(π·t) has a 2 s period, so alpha goes 0.5, 1, 0.5, 0 at t = 0,
            // 0.5, 1, 1.5 s.
            color.a = (Mathf.Sin(Mathf.PI * frac) + 1) / 2;
        }
        else
        {
            color.a = 0;
        }
        text.color = color;
	}
}

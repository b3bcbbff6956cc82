/*
 * Lowers introEnd and spawns the ready message at this position. IntroMessageRdy raises introEnd
 * when its fade-out ends.
 */
using UnityEngine;

public class GameIntro : MonoBehaviour
{
    [SerializeField]
    private GameObject rdy;     // ゲームはじまることを示すメッセージ
    private GameObject nowMessage;
    public static bool introEnd;

	void Start()
    {
        introEnd = false;
        Instantiate(rdy, transform.position, Quaternion.identity);
	}


}

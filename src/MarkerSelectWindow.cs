/*
 * Animates a popup window's vertical scale open and closed with a small state machine run from
 * Update. The window starts flat and grows over WINDOW_OPEN_TIME seconds. Only then does it
 * instantiate the contents prefab as a child and hand its RectTransform to the ScrollRect.
 * CloseWindow destroys the contents on the next frame, then the window shrinks over the same time
 * and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkerSelectWindow : MonoBehaviour {

    [SerializeField]
    float WINDOW_OPEN_TIME;

    [SerializeField]
    GameObject contents;

    ScrollRect scroll;

    RectTransform ContentsTransform;

    Vector2 scale;
    float height;

    float timeCount;

    WINDOW_STATE state;

    GameObject instanceContent;

    enum WINDOW_STATE
    {
        APPERAR,
        WAIT,
        DESROY_CONTENTS,
        DISSAPEAR,
    }
	
	 
	// Use this for initialization
	void Start () {
        timeCount = 0;
        state = WINDOW_STATE.APPERAR;
        height = 0;

        scale = transform.localScale;
        scale.y = 0;
        transform.localScale = scale;

        scroll = GetComponent<ScrollRect>();
	}

    public void CloseWindow()
    {
        state = WINDOW_STATE.DESROY_CONTENTS;
    }

    void WindowControll()
    {
        float rate;

        switch (state)
        {
            case WINDOW_STATE.APPERAR:
                rate = 0;
                timeCount += Time.deltaTime;
                if (timeCount >= WINDOW_OPEN_TIME)
                {
                    state = WINDOW_STATE.WAIT;
                    // Clamping to WINDOW_OPEN_TIME makes the rate below exactly 1, so the last
                    // frame sets full height without overshooting.
                    timeCount = WINDOW_OPEN_TIME;

                    instanceContent =Instantiate(contents, Vector3.zero,Quaternion.identity) as GameObject;
                    instanceContent.transform.SetParent(transform,false);

                    scroll.content = instanceContent.GetComponent<MarkerSelectorContents>().windowContents;
                }

                rate = timeCount / WINDOW_OPEN_TIME;
                scale.y = rate;
                transform.localScale = scale;
                break;

            case WINDOW_STATE.WAIT:
                // Zeroing the count here lets the shrink in DISSAPEAR start from full height; the
                // clamped value left by APPERAR would otherwise end it at once.
                timeCount = 0;
                break;

            case WINDOW_STATE.DESROY_CONTENTS:
                Destroy(instanceContent);
                state = WINDOW_STATE.DISSAPEAR;
                break;
            case WINDOW_STATE.DISSAPEAR:

                timeCount += Time.deltaTime;
                if (timeCount >= WINDOW_OPEN_TIME)
                {
                    state = WINDOW_STATE.WAIT;
                    timeCount = WINDOW_OPEN_TIME;
                    Destroy(gameObject);
                }

                rate = timeCount / WINDOW_OPEN_TIME;
                // Scale.y runs from 1 down to 0; with a 0.5 s open time, 0.25 s into closing gives
                // 0.5.
                scale.y = 1 - rate;
                transform.localScale = scale;
                break;
        }
    }

	// Update is called once per frame
	void Update () {
        WindowControll();
	}
}

/*
 * Runs a sprite through fade-in, hold and fade-out with a state machine driven from Update. APPEAR
 * raises alpha over 0.7 s, WAIT holds for 1.2 s, and DISSAPEAR lowers alpha over 0.7 s. The last
 * phase then raises GameIntro.introEnd and destroys the object. All three phases share timeCount,
 * which is zeroed at each transition.
 */
using UnityEngine;

public class IntroMessageRdy : MonoBehaviour
{
    private const float APPEAR_TIME = 0.7f;
    private const float WAIT_TIME = 1.2f;
    private enum STATE
    {
        APPEAR,
        WAIT,
        DISSAPEAR,
        END,
    }
    
    private Color color;            // スプライトの透明度を操作するのに使用
    private float timeCount;        // フェードのために使用
    private SpriteRenderer render;  // スプライトの透明度を上げるために使用
    private STATE messageState;     // メッセージの状態

	void Start()
    {
        render = GetComponent<SpriteRenderer>();
        color = Color.white;
        messageState = STATE.APPEAR;
	}

    /// <summary>
    /// 登場
    /// </summary>
    private void Appear()
    {
        float alpha = 0f;

        timeCount += Time.deltaTime;
        // Example: 0.35 s in gives alpha 0.5.
        alpha = timeCount / APPEAR_TIME;
        if (timeCount >= APPEAR_TIME)
        {
            timeCount = 0f;
            // Alpha is pinned to exactly 1, since timeCount may have passed APPEAR_TIME on this
            // frame.
            alpha = 1f;
            messageState = STATE.WAIT;
        }

        color.a = alpha;
        render.color = color;
    }

    /// <summary>
    /// 一定時間待機
    /// </summary>
    private void Wait()
    {
        timeCount += Time.deltaTime;
        if (timeCount >= WAIT_TIME)
        {
            messageState = STATE.DISSAPEAR;
            timeCount = 0f;
        }
    }

    /// <summary>
    /// 消失
    /// </summary>
    private void Dissapear()
    {
        float alpha = 0f;

        timeCount += Time.deltaTime;
        // The fade-out reuses APPEAR_TIME, so it lasts as long as the fade-in.
        alpha = timeCount / APPEAR_TIME;
        if (timeCount >= APPEAR_TIME)
        {
            timeCount = 0f;
            alpha = 1f;
            messageState = STATE.END;
            GameIntro.introEnd = true;

            // Destroy takes effect after the current frame, so the final alpha of 0 set below is
            // still applied.
            Destroy(this.gameObject);
        }

        color.a = 1 - alpha;
        render.color = color;
    }

    void Update()
    {
        switch (messageState)
        {
            case STATE.APPEAR:
                Appear();
                break;
            case STATE.WAIT:
                Wait();
                break;
            case STATE.DISSAPEAR:
                Dissapear();
                break;
        }
	}
}

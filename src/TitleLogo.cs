/*
 * Bobs the object vertically around its start position on a sine wave of 0.5 units that repeats
 * every 10 seconds.
 */
using UnityEngine;

public class TitleLogo : MonoBehaviour {

    const float CYCLE_COUNT = 10f;
    const float MAX_OFFSET = 0.5f;

    float timeCount;

    Vector2 basePos;
    float y;

    Vector2 pos;

	// Use this for initialization
	void Start () {
        basePos = transform.position;

	}
	
	// Update is called once per frame
	void Update () {
        float frac = 0;
        float offset = 0;
        timeCount += Time.deltaTime;
        frac = timeCount / CYCLE_COUNT;
        // The reset comes after frac is taken, so the wrapping frame still uses frac near 1, where
        // the sine is near zero, and the logo does not jump.
        if (timeCount >= CYCLE_COUNT)
        {
            timeCount = 0;
        }
        offset = Mathf.Sin(2 * Mathf.PI * frac) * MAX_OFFSET;

        y = basePos.y + offset;

        pos = basePos;
        pos.y = y;
        transform.position = pos;
	}
}

/*
 * Shows a randomly tinted ripple sprite that grows from zero to MAX_SIZE while fading out over
 * RIPPLE_TIME seconds, then destroys itself.
 */
using UnityEngine;

public class Ripple : MonoBehaviour {
    const float MAX_ALPHA = 0.4f;

    [SerializeField]
    float MAX_SIZE;
    [SerializeField]
    float RIPPLE_TIME;

    SpriteRenderer image;

    Color color;

    float timeCount;

	// Use this for initialization
	void Start () {
        float per = 35f;
        timeCount = 0;
        image = GetComponent<SpriteRenderer>();
        // Each channel is a random level from 0 to 254, kept with about a 35% chance and zeroed
        // otherwise, so many ripples come out black or single-channel.
        color.r = Random.Range(0, 255) / 255f * (Random.Range(0.0f, 100.0f) <= per ? 1 : 0);
        color.g = Random.Range(0, 255) / 255f * (Random.Range(0.0f, 100.0f) <= per ? 1 : 0);
        color.b = Random.Range(0, 255) / 255f * (Random.Range(0.0f, 100.0f) <= per ? 1 : 0);
        color.a = 0.5f;

        image.color = color;
	}
	
	// Update is called once per frame
	void Update () {
        float size = 0;

        Vector2 length = Vector2.zero;

        timeCount += Time.deltaTime;
        size = timeCount / RIPPLE_TIME;
        length.Set(MAX_SIZE * size, MAX_SIZE * size);
        if (timeCount >= RIPPLE_TIME)
        {
            Destroy(gameObject);
        }
        transform.localScale = length;
        // Alpha falls linearly from 0.4 to 0, so the 0.5 set in Start shows only until the first
        // Update.
        color.a = MAX_ALPHA * (1 - size);
        image.color = color;
	}
}

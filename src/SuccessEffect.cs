using UnityEngine;

public class SuccessEffect : MonoBehaviour {

    ParticleSystem particle;

	// Use this for initialization
	void Start () {
        particle = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
        // Lives until the last emitted particle has finished its lifetime.
        Destroy(gameObject, particle.duration+particle.startLifetime);
	}
}

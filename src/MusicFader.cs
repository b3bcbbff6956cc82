using UnityEngine;

public class MusicFader : MonoBehaviour {

    [SerializeField]
    AudioSource audio;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// vol is written to the assigned AudioSource without further scaling.
    /// </summary>
    public void MusicVolSet(float vol)
    {
        audio.volume = vol;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

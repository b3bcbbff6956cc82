using UnityEngine;

public class TitleMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // A left click anywhere moves to song selection.
        if (Input.GetMouseButtonDown(0))
        {
            Fader.FadeStart("StageSelect", 1);
        }
	}
}

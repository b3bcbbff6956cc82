using UnityEngine;
using UnityEngine.UI;

public class ScoreAllBubble : MonoBehaviour {

	// Use this for initialization
    Text txt;
	void Start () {
        txt = GetComponent<Text>();
        
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame, so any later change to allNote shows.
        txt.text = ScorePool.allNote.ToString();
	}
}

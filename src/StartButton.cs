using UnityEngine;

public class StartButton : MonoBehaviour {
    Transform panel;

	// Use this for initialization
	void Start () {
        panel = GameObject.Find("Panel").transform;
	}

    public void OnClick()
    {
        Fader.FadeStart("mainScene", 1.0f);
        // Moves Panel to the end of the sibling order so it renders above its siblings.
        panel.SetSiblingIndex(transform.parent.childCount - 1);
        MusicInfo.SetCurrent(Musics.currentMusic);
    }
	
	// Update is called once per frame
	void Update () {
	}
}

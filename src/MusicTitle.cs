using UnityEngine;
using UnityEngine.UI;

public class MusicTitle : MonoBehaviour {

    MusicData data;
    Text titleText;

	// Use this for initialization
	void Start () {
        titleText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Fetched again every frame so the title follows changeMusic.
        data = MusicInfo.GetMusic(Musics.currentMusic);
        titleText.text = data.name;
	}
}

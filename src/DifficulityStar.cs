/*
 * Shows the selected song's difficulty as star images: each frame it reads that song's data and
 * makes the first difficulity child images opaque white and the rest transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficulityStar : MonoBehaviour {

    Image[] star;
    MusicData data;

	// Use this for initialization
	void Start () {
        star = transform.GetComponentsInChildren<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        Color setColor = Color.white;
        data = MusicInfo.GetMusic(Musics.currentMusic);

        for (int i = 0; i < star.Length; i++)
        {

            // With difficulity 3 and five stars, indices 0–2 get alpha 1 and indices 3–4 get alpha
            // 0.
            if (i < data.difficulity)
            {
                setColor.a = 1;
            }
            else
            {
                setColor.a = 0;
            }

            star[i].color = setColor;
        }
	}
}

/*
 * Keeps the playable clips and a static index of the selected song that other scripts read; Start
 * plays the first clip, and changeMusic steps the index and plays the new clip.
 */
using UnityEngine;

public class Musics : MonoBehaviour {

    [SerializeField]
    AudioClip[] musics;

    MusicManager audio;

    static int current;

    public static int currentMusic
    {
        get { return current; }
    }

	// Use this for initialization
	void Start () {
        audio = GetComponent<MusicManager>();
        current = 0;

        MusicManager.SetMusic(musics[current]);

        audio.MusicPlay();
        print("run");
	}
	
    public void changeMusic(int add)
    {
        current += add;

        // Wraps both ways: index 0 with add -1 goes to the last clip, and stepping past the last
        // goes to 0.
        if (current < 0)
        {
            current = musics.Length-1;
        }
        else if (current >= musics.Length)
        {
            current = 0;
        }
        MusicManager.SetMusic(musics[current]);
        audio.MusicPlay();
    }

	// Update is called once per frame
	void Update () {
	}
}

/*
 * Forwards a button's step value to the Musics component to change the song.
 */
using UnityEngine;

public class SelectButton : MonoBehaviour {

    [SerializeField]
    Musics music;

    public void MusicSelect(int select)
    {
        
        music.changeMusic(select);
    }

}

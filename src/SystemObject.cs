/*
 * Publishes this object and its child named Musics through static accessors, set in Awake so that
 * other scripts' Start methods can read them.
 */
using UnityEngine;

public class SystemObject : MonoBehaviour {

    static GameObject system;
    static GameObject musicObj;
    public static GameObject sys
    {
        get { return system; }
    }
    public static GameObject music
    {
        get { return musicObj; }
    }

	// Use this for initialization
	void Awake () {
        system = gameObject;
        musicObj = transform.FindChild("Musics").gameObject;
	}
	
}

/*
 * Drives the marker button: each frame it shows the sprite and label for the current NotesCreater
 * note type, and WindowOpen spawns the marker window under the button's parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectWindowOpener : MonoBehaviour {


    [SerializeField]
    Sprite[] images;

    [SerializeField]
    String[] name;

    [SerializeField]
    GameObject window;

    Text markerName;

    Image buttonImage;

    GameObject windowInfo;

	// Use this for initialization
	void Start () {
        buttonImage = GetComponent<Image>();
        markerName = GetComponentInChildren<Text>();
	}

    public void WindowOpen()
    {
        // A destroyed window compares equal to null in Unity, so only one window exists at a time
        // and a new one can open after the last has closed.
        if(windowInfo==null)
        {
            windowInfo = Instantiate(window, Vector3.zero, Quaternion.identity) as GameObject;
            windowInfo.transform.SetParent(transform.parent,false);
        }
    }
	
	// Update is called once per frame
	void Update () {
        int notes = NotesCreater.notesType;
        buttonImage.sprite = images[notes];
        markerName.text = name[notes];

	}
}

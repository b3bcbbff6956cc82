using UnityEngine;

public class SpriteNo : MonoBehaviour
{
    private int no;
    private Sprite spr;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
}

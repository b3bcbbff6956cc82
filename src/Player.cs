/*
 * On each left click, finds a 2D collider under the cursor in world space and calls onClick on its
 * Notes component. Any collider that can be clicked is expected to carry Notes.
 */
using UnityEngine;


public class Player : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D col=Physics2D.OverlapPoint(mousePosition);
            if (col)
            {
                Notes note = col.GetComponent<Notes>();
                note.onClick();
            }
        }
    }
}

/*
 * Passes a chosen marker index straight to NotesCreater as the note type.
 */
using UnityEngine;

public class MakerSelecter : MonoBehaviour {
    public void SelectMarker(int i)
    {
        NotesCreater.SetNotesType(i);
    }
}

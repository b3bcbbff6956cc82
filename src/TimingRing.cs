/*
 * Scales a ring to the beat and tracks the tap window for its parent note. While the note is
 * active, beat progress of 0.7 or more opens the window. If the window is still open when the next
 * beat's progress reaches 0.3, the note gets Miss.
 */
using UnityEngine;

public class TimingRing : MonoBehaviour {

    const float MAX_SIZE = 3;
    const float TAP_TIMING = 0.3f;

    float timeCount;
    bool isTapTiming;
    bool isNoteEnd;
    float mag;

    Notes parent;

    public bool tapTiming
    {
        get { return isTapTiming; }
    }

	// Use this for initialization
	void Start () {
        isNoteEnd = false;
        isTapTiming = false;
        parent = transform.parent.GetComponent<Notes>();
	}

    void RingBeat()
    {
        float size = 0;
        if (BeatManager.isBeat)
        {
            // With MAX_SIZE 3, progress 0 gives scale 4 and progress 1 gives 1, so the ring
            // shrinks onto the note.
            size = MAX_SIZE * (1 - BeatManager.nowBeatMag) + 1;
        }
        else
        {
            size = 0;
        }
        Vector2 setLength = Vector2.zero;
        setLength.Set(size, size);
        transform.localScale = setLength;
    }
	
	// Update is called once per frame
	void Update () {
        RingBeat();
        if (parent.noteState == NOTE_STATE.ACTIVE)
        {

            if (BeatManager.nowBeatMag >= 0.7f)
            {
                isTapTiming = true;
            }
            else if(isTapTiming&&BeatManager.nowBeatMag>=TAP_TIMING)
            {
                isTapTiming = false;
                parent.Miss();
            }
        }
	}
}

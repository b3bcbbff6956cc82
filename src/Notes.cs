/*
 * One tappable note. A tap on an ACTIVE note while its child TimingRing reports tapTiming counts a
 * success. It then spawns the effect, adds to the combo and destroys the note. Miss resets the
 * combo and destroys the note. Either way, OnDestroy frees the note's NoteManager slot and counts
 * it in ScorePool.
 */
using UnityEngine;

[RequireComponent(typeof(CircleCollider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class Notes : MonoBehaviour
{
    [HideInInspector]
    public int noteNo;
    [SerializeField]
    private GameObject successEffect;

    private TimingRing ring;
    private NOTE_STATE state;

    public NOTE_STATE noteState
    {
        get
        {
            return state;
        }
    }

    void Start()
    {
        // Needs a child named TimingRing that carries a TimingRing component.
        ring = transform.FindChild("TimingRing").GetComponent<TimingRing>();
    }

    public void Initialize()
    {
        state = NOTE_STATE.INACTIVE;
    }

    public void Activate()
    {
        state = NOTE_STATE.ACTIVE;
    }

    void Update()
    {
        if (noteState == NOTE_STATE.ACTIVE)
        {
            Debug.Log(string.Empty+noteNo+"Active");
        }
    }

    public void onClick()
    {
        if (state == NOTE_STATE.ACTIVE)
        {
            if (ring.tapTiming)
            {
                ScorePool.OnSuccess();

                Vector3 pos = transform.position;
                pos.z = -10f;
                Instantiate(successEffect, pos, Quaternion.identity);
                ScorePool.comboAdd();
                Destroy(this.gameObject);
            }
        }
    }

    public void Miss()
    {
        ScorePool.miss();

        // 削除演出
        Destroy(this.gameObject);
    }


    public void OnDestroy()
    {
        NoteManager.NoteDestroy(noteNo);
        // Destroying note 0 raises oneBeatFlg, so BeatManager may activate a note at its next step
        // 7.
        if (noteNo == 0)
        {
            BeatManager.oneBeatFlg = true;
        }
        // Every destroyed note counts once toward allNote, whether hit or missed.
        ScorePool.CountNotes();
    }

}

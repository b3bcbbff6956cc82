/*
 * Declares note states and a per-song record of name, timing, tempo and difficulty values.
 */
using UnityEngine;

public enum NOTE_STATE
{
    WAIT,
    INACTIVE,
    ACTIVE
}

public struct MusicData
{
    public string name;

    public float length;

    public float noteStart;
    public float noteEnd;

    public float bpm;
    public int difficulity;
}

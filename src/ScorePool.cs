/*
 * Static counters for a round: successful taps, notes finished (hit or missed) and the current
 * combo. Init zeroes all three. comboAdd and miss change only the combo, while OnSuccess and
 * CountNotes change only their own count.
 */
using UnityEngine;

public class ScorePool : MonoBehaviour
{
    private static int click;
    private static int notes;
    private static int combo;

    public static int susseccNote
    {
        get
        {
            return click;
        }
    }

    public static int allNote
    {
        get
        {
            return notes;
        }
    }

    public static int nowCombo
    {
        get
        {
            return combo;
        }
    }

    public static void comboAdd()
    {
        combo++;
    }

    public static void miss()
    {
        combo = 0;
    }

    public static void OnSuccess()
    {
        click++;
    }

    public static void CountNotes()
    {
        notes++;
    }

    public static void Init()
    {
        click = 0;
        notes = 0;
        combo = 0;
    }

}

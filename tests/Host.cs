using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a person would: its scenes and its typed commands.</summary>
static class Host
{
    static Host()
    {
        Scenes.Register();
        Console.SetOut(TextWriter.Null);
    }

    public static void Start(string scene) => Engine.Load(scene);

    public static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

    public static GameObject Find(string name) => GameObject.Find(name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static void Click(Component target) =>
        Run(FormattableString.Invariant($"click {960 + 108 * target.transform.position.x} {540 + 108 * target.transform.position.y}"));

    public static List<Notes> LiveNotes() => Engine.Objects.Select(o => o.GetComponent<Notes>()).Where(n => n).ToList();

    /// <summary>From song select's Start to the first frame after the Ready message.</summary>
    public static void StartGame()
    {
        Start("StageSelect");
        Run("press Start", "wait 1.1", "wait 2.7");
    }

    /// <summary>
    /// Runs frames until done. Each frame at most one note is active, the lowest-numbered live one;
    /// it is clicked when its tap window is open and hit says so.
    /// </summary>
    public static void Play(Func<bool> done, Func<Notes, bool> hit)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 6000, "the game never got there");
            List<Notes> live = LiveNotes();
            Notes active = live.SingleOrDefault(n => n.noteState == NOTE_STATE.ACTIVE);
            Assert.True(active == null || active.noteNo == live.Min(n => n.noteNo));
            if (active && active.GetComponentInChildren<TimingRing>().tapTiming && hit(active))
            {
                Click(active);
            }
            else
            {
                Engine.Frame();
            }
        }
    }
}

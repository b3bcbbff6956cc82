/*
 * Drives the game through Host as a player would and checks it by the game's static fields and the
 * scene's objects. Song select hands over to the main scene, and Host.Play runs frames and clicks
 * the notes a test chooses. Beat, combo and result values are then read back after counted frames
 * or typed waits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class GameTests
{
    [Fact]
    public void ASongPlaysThroughFromReadyToResult()
    {
        Start("StageSelect");
        // Start plus 1.1 seconds reaches the main scene while the Ready message still shows; 2.7
        // seconds more clears it.
        Run("press Start", "wait 1.1");
        Assert.Equal("mainScene", Engine.SceneName);
        Assert.True(Find("Rdy(Clone)"));
        Run("wait 2.7");
        Assert.False(Find("Rdy(Clone)"));
        // Notes are numbered 1 to 8 by the sprite of their No child, and every marker sprite
        // follows the marker type chosen at song select.
        List<Notes> notes = LiveNotes();
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8" },
            notes.Select(n => n.transform.FindChild("No").GetComponentInChildren<SpriteRenderer>().sprite.name));
        Assert.All(notes, n => Assert.Equal("Marker" + NotesCreater.notesType, n.GetComponent<SpriteRenderer>().sprite.name));
        Assert.True(MusicManager.managedSource.isPlaying);

        // Runs frames with no clicks until a note turns active, then clicks it before its tap
        // window opens: the note stays and no hit is counted.
        Play(() => LiveNotes().Any(n => n.noteState == NOTE_STATE.ACTIVE), n => false);
        Click(notes[0]);
        Assert.True(notes[0]);
        Assert.Equal(0, ScorePool.susseccNote);

        int hits = 0;
        // Clicks every note but the third, so hits ends equal to the number of clicks; more than 8
        // shows that notes came after the first eight, and the third is gone once missed.
        Play(() => MainGame.gameEnd, n =>
        {
            hits += n == notes[2] ? 0 : 1;
            return n != notes[2];
        });
        Assert.False(notes[2]);
        Assert.True(hits > 8);
        // After gameEnd the music fades to half volume in 1.5 seconds, and the result scene
        // follows 2.6 seconds later.
        Run("wait 1.5");
        Assert.Equal(0.5f, MusicManager.managedSource.volume, 0.05f);
        Run("wait 2.6");
        Assert.Equal("Result", Engine.SceneName);
        Run("wait 3");
        // The one missed note counts in AllCount but not in ClickCount.
        Assert.Equal((hits.ToString(), (hits + 1).ToString()), (Text("ClickCount"), Text("AllCount")));
    }

    [Fact]
    public void BeatsStartOneBeatBeforeTheSongsStartEachWithARippleAndAShrinkingRing()
    {
        // At 128 BPM a beat is 28.125 frames: the eighth beat falls in frame 225, not 232.
        foreach (var (bpm, frames, count) in new[] { (120f, 120, 4), (128f, 226, 8) })
        {
            Start("StageSelect");
            MusicInfo.musics[0].bpm = bpm;
            Run("press Start", "wait 1.1", "wait 2.7");
            Play(() => BeatManager.isBeat, n => false);
            // The first beat comes one beat before the 2-second mark, within about a frame, so at
            // 120 BPM seek lies between 1.5 and 1.52.
            Assert.InRange(MusicManager.seek, 2 - 60 / bpm, 2.02f - 60 / bpm);
            var ripples = new HashSet<GameObject>();
            int beats = 0;
            for (int frame = 0; frame < frames; frame++)
            {
                int beat = BeatManager.nowBeatNo;
                Engine.Frame();
                beats += beat == BeatManager.nowBeatNo ? 0 : 1;
                // A set counts each ripple once, even though it lives over several frames, so
                // ripples can be compared with beats.
                ripples.UnionWith(Engine.Objects.Where(o => o.name == "Ripple(Clone)"));
                Transform ring = LiveNotes().First().transform.FindChild("TimingRing");
                // The ring's scale falls from 4 at the start of a beat to 1 as nowBeatMag reaches
                // 1.
                Assert.Equal(3 * (1 - BeatManager.nowBeatMag) + 1, ring.localScale.x, 0.001f);
            }
            Assert.Equal(count, beats);
            Assert.Equal(beats, ripples.Count);
        }
    }

    [Fact]
    public void ComboShowsFromThreeHitsInARowAndAMissHidesIt()
    {
        StartGame();
        SpriteRenderer[] digits = Find("Combo").GetComponentsInChildren<SpriteRenderer>();
        Play(() => ScorePool.nowCombo == 3, n => true);
        Engine.Frame();
        Assert.Equal(("3", 0.7f), (digits[0].sprite.name, digits[0].color.a));
        Assert.True(Find("SuccessEffect(Clone)"));
        Play(() => ScorePool.nowCombo == 0, n => false);
        Engine.Frame();
        Assert.Equal(0f, digits[0].color.a);
        Run("wait 1.1");
        Assert.False(Find("SuccessEffect(Clone)"));
    }

    [Fact]
    public void ComboDigitsFollowComboViewersRules()
    {
        Start("mainScene");
        Engine.Frame();
        Transform combo = Find("Combo").transform;
        foreach (var (no, sprites, x) in new[]
        {
            (5, new[] { "5", null, null }, new[] { -0.35f }),
            (42, new[] { "2", "4", null }, new[] { -0.35f, -1.05f }),
            (105, new[] { "5", "0", "1" }, new[] { -0.35f, -1.4f, -2.45f }),
        })
        {
            // Resets the combo so each case counts up from zero.
            ScorePool.Init();
            for (int i = 0; i < no; i++)
            {
                ScorePool.comboAdd();
            }
            Engine.Frame();
            Assert.Equal(sprites, combo.GetComponentsInChildren<SpriteRenderer>().Select(r => r.sprite?.name));
            for (int i = 0; i < x.Length; i++)
            {
                // Digits run right to left from -0.35: they are 0.7 apart for two digits and 1.05
                // apart for three.
                Assert.Equal(x[i], combo.GetChild(i).localPosition.x, 0.001f);
            }
        }
    }
}

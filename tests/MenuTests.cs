/*
 * Checks the title, song select, marker window and result screens through typed host commands.
 * Positions, texts, image alphas and the shared music source are read afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class MenuTests
{
    [Fact]
    public void TitleLogoBobsAndAClickFadesToStageSelect()
    {
        Start("Title");
        Run("wait 2.5");
        // The logo sits at y 2.5 after 2.5 seconds and at y 2 after 5 seconds.
        Assert.Equal(2.5f, Find("TitleLogo").transform.position.y, 0.01f);
        Run("wait 2.5");
        Assert.Equal(2f, Find("TitleLogo").transform.position.y, 0.01f);
        // A click starts a fade, and the scene changes between 0.9 and 1.1 seconds later.
        Run("click 100 900", "wait 0.9");
        Assert.Equal("Title", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("StageSelect", Engine.SceneName);
    }

    [Fact]
    public void SongSelectStepsThroughTheSongsWrappingAtBothEnds()
    {
        Start("StageSelect");
        (string, int, string) Shown()
        {
            // Waits briefly so the page can update, then reads the title, the number of fully
            // opaque stars and the name of the clip playing.
            Run("wait 0.02");
            Assert.True(MusicManager.managedSource.isPlaying);
            int stars = Find("Difficulity").GetComponentsInChildren<Image>().Count(star => star.color.a == 1);
            return (Text("MusicTitle"), stars, MusicManager.managedSource.clip.name);
        }
        Assert.Equal(3, MusicInfo.musics.Length);
        Assert.Equal(("Morning Step", 2, "Music0"), Shown());
        // Prev from the first song wraps to the third; from there two Next presses wrap through
        // the first to the second, and two more come back round to the first.
        Run("press Prev");
        Assert.Equal(("Slow Wave", 1, "Music2"), Shown());
        Run("press Next", "press Next");
        Assert.Equal(("Night Run", 4, "Music1"), Shown());
        Run("press Next", "press Next");
        Assert.Equal(("Morning Step", 2, "Music0"), Shown());
    }

    [Fact]
    public void MarkerWindowOpensOnceChoosesTheMarkerAndCloses()
    {
        Start("StageSelect");
        // A second press while the window opens makes no second window, and at 0.1 seconds Marker1
        // can't yet be found; by 0.4 seconds the window's height scale is 1.
        Run("press Marker", "wait 0.1", "press Marker");
        Assert.Single(Engine.Objects, o => o.name == "MarkerSelectWindow(Clone)");
        Assert.False(Find("Marker1"));
        Run("wait 0.3");
        Assert.Equal(1f, Find("MarkerSelectWindow(Clone)").transform.localScale.y);
        // Choosing Marker1 sets the note marker type to 1 and updates the page's marker image and
        // name; Close removes the window within 0.4 seconds.
        Run("press Marker1", "press Close", "wait 0.4");
        Assert.Equal(1, NotesCreater.notesType);
        Assert.False(Find("MarkerSelectWindow(Clone)"));
        Assert.Equal("Marker1", Find("Marker").GetComponent<Image>().sprite.name);
        Assert.Equal("Star", Text("MarkerName"));
    }

    [Fact]
    public void StartKeepsTheSongAndFadesItOutIntoTheGame()
    {
        Start("StageSelect");
        // The song picked with Next stays current; Start fades the music to half volume in 0.5
        // seconds, and the main scene comes by 1.1 seconds.
        Run("press Next", "press Start", "wait 0.5");
        Assert.Equal("Night Run", MusicInfo.currentMusicInfo.name);
        Assert.Equal(0.5f, MusicManager.managedSource.volume, 0.05f);
        Run("wait 0.6");
        Assert.Equal("mainScene", Engine.SceneName);
    }

    [Fact]
    public void VolumeIsSetAndPausePlaysOnFromTheSameTime()
    {
        Start("StageSelect");
        // Pause freezes the clip's time through the second waited; after resume it runs on by
        // about one second, within 0.02.
        Run("wait 1", "send Volume MusicVolSet 0.5", "pause");
        AudioSource audio = MusicManager.managedSource;
        Assert.Equal(0.5f, audio.volume);
        float time = audio.time;
        Run("wait 1");
        Assert.Equal(time, audio.time);
        Run("resume", "wait 1");
        Assert.Equal(time + 1, audio.time, 0.02f);
    }

    [Fact]
    public void ResultCountsUpAndOnlyThenAClickReturns()
    {
        // Counts 5 notes with 3 successes before the scene loads, so Result has these totals to
        // show.
        ScorePool.Init();
        for (int i = 0; i < 5; i++)
        {
            ScorePool.CountNotes();
            if (i < 3)
            {
                ScorePool.OnSuccess();
            }
        }
        Start("Result");
        // A click during the count-up does nothing; once it ends, a click returns to song select
        // within 1.1 seconds.
        Run("wait 0.02", "click 960 540", "wait 1.5");
        Assert.Equal("Result", Engine.SceneName);
        Assert.Equal(("3", "5"), (Text("ClickCount"), Text("AllCount")));
        Run("click 960 540", "wait 1.1");
        Assert.Equal("StageSelect", Engine.SceneName);
    }
}

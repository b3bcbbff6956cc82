/*
 * Runs the two authoring scenes and reads the pattern.txt that each one writes. The constructor
 * runs before every test and makes a fresh temporary directory the current directory.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Host;

public class ToolTests
{
    public ToolTests() => Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);

    [Fact]
    public void MusicInfoCreateWritesTheRecordedStartEndAndBpmOnlyAfterA()
    {
        Start("MusicInfoCreate");
        // Clicks at about 1 and 11.1 seconds set START and END; S alone writes no file, while A
        // followed by S does.
        Run("key Space", "wait 1", "click 0 0", "key B", "key B", "key B", "key B", "wait 10", "click 0 0", "key S");
        Assert.False(File.Exists("pattern.txt"));
        Assert.StartsWith("Length:60Now:11.1", GUI.labels.Single());
        Run("key A", "key S");
        Match saved = Regex.Match(File.ReadAllText("pattern.txt"), @"^START=([\d.]+);END=([\d.]+);BPM=24;$");
        Assert.True(saved.Success);
        float start = float.Parse(saved.Groups[1].Value), end = float.Parse(saved.Groups[2].Value);
        Assert.Equal(1f, start, 0.05f);
        Assert.Equal(10.1f, end - start, 0.02f);
    }

    [Fact]
    public void PatternCreateWritesFourOffsetsFromTheCentre()
    {
        Start("PatternCreate");
        // Clicks 216 pixels apart, which is two world units at the 108 pixels per unit that
        // Host.Click uses, are saved two apart.
        Run("click 960 540", "click 1176 540", "click 960 756", "click 1176 756", "key A", "key S");
        Assert.Equal("-1,-1:1,-1:-1,1:1,1;", File.ReadAllText("pattern.txt"));
    }
}

/*
 * Checks the target levels: skeets on levels 6 and 11, bottles on level 12. Waits count whole
 * target runs of 7 seconds per skeet or 4 per bottle, plus a margin. A level is judged only after
 * its last target is gone. Enough hits then give the complete panel, and too few give the failed
 * one.
 */
using UnityEngine;
using Xunit;
using static Game;

public class SkeetTests
{
    [Fact]
    public void SkeetsFlyOneAtATimeAndThreeHitsCompleteLevelSix()
    {
        Mission(6);
        Assert.NotNull(Find("Skeet1"));
        Assert.Null(Find("Skeet2"));
        // Skeet1 has moved after one second and is gone after seven, with Skeet2 in its place.
        Vector3 start = Find("Skeet1").transform.position;
        Wait(1f);
        Assert.NotEqual(start, Find("Skeet1").transform.position);
        Wait(6f);
        Assert.Null(Find("Skeet1"));
        Assert.NotNull(Find("Skeet2"));
        Hit(3);
        // After 1 + 6 + 22.2 = 29.2 seconds there is no panel yet. It shows by 36.2, when the
        // fifth skeet's run ends, so three early hits don't end the level.
        Wait(4 * 7f - 7f + 1.2f);
        Assert.Null(Find("LevelComplete"));
        Wait(7f);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal("OneStar", Sprite("Stars"));

        Mission(6);
        Hit(2);
        // Two hits fall short of the three that pass, so the same 36.2 seconds lead to failure.
        Wait(5 * 7f + 1.2f);
        Assert.NotNull(Find("LevelFailed"));

        // The fifth hit a second before the last skeet goes: Hits and Skeeting complete in one
        // frame, and the level is scored once.
        Mission(6);
        Hit(4);
        Wait(33.96f);
        Hit(1);
        Wait(5f);
        Assert.Equal(3000, Pref("TotalScore"));
    }

    [Fact]
    public void SecondSkeetLevelCompletesAtSixOfEightAndFailsBelow()
    {
        Mission(11);
        Hit(6);
        // Eight skeets run for 8 × 7 + 1.5 = 57.5 seconds, and six hits give one star and a score
        // of 1000.
        Wait(8 * 7f + 1.5f);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal("OneStar", Sprite("Stars"));
        Assert.Equal("1000", Text("LevelScoreText"));

        Mission(11);
        Hit(5);
        Wait(8 * 7f + 1.5f);
        Assert.Null(Find("LevelComplete"));
        Assert.NotNull(Find("LevelFailed"));
    }

    [Fact]
    public void BottlesPassAtSixHits()
    {
        foreach ((int hits, string panel) in new[] { (6, "LevelComplete"), (5, "LevelFailed") })
        {
            Mission(12);
            Hit(hits);
            // Eight bottles run for 8 × 4 + 1.2 = 33.2 seconds, and six hits pass where five fail.
            Wait(8 * 4f + 1.2f);
            Assert.NotNull(Find(panel));
        }
    }
}

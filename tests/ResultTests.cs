/*
 * Checks what follows a won or failed mission: unlock progress, the pause through Time.timeScale,
 * the result panel buttons and the scenes they load, and the rating prompt. As these tests use
 * them, scene 0 is home, 2 is the level screen and 4 is the mission. Some steps carry on from the
 * previous click without Mission, so prefs written by one win stay in effect for the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class ResultTests
{
    private static readonly string[] StarNames = { null, "OneStar", "TwoStar", "ThreeStar" };

    [Fact]
    public void WinUnlocksTheNextLevelAndTheButtonsLoadTheirScenes()
    {
        // Winning level 14 raises UnlockedLevel from 14 to 15 and pauses at timeScale 0. Next must
        // restore 1 and load scene 4 with LevelId 15.
        Mission(14, ("UnlockedLevel", 14));
        Win();
        Assert.Equal(15, Pref("UnlockedLevel"));
        Assert.Equal(0f, Time.timeScale);
        Click("Next");
        Assert.Equal((1f, 4, 15), (Time.timeScale, LoadedScene, Pref("LevelId")));

        // Scene 4 is reloaded for level 15 without a fresh engine, so Go only needs to pass its
        // briefing. With no level after 15, Next is absent and Restart sits at (1, 0, 0).
        Go();
        Win();
        Assert.Null(Find("Next"));
        Assert.Equal(new Vector3(1f, 0f, 0f), Find("Restart").transform.position);
        Click("Restart");
        Assert.Equal((1f, 4, 15), (Time.timeScale, LoadedScene, Pref("LevelId")));

        // Winning level 1 with 3 already unlocked leaves UnlockedLevel at 3, because a win never
        // lowers it.
        Mission(1, ("UnlockedLevel", 3));
        Win();
        Assert.Equal(3, Pref("UnlockedLevel"));
        Click("Home");
        Assert.Equal((1f, 0), (Time.timeScale, LoadedScene));
    }

    [Fact]
    public void ClearingTheLastLevelOpensNoSixteenth()
    {
        // Ratings cycle with 1 + i % 3: Level1 gets 2, Level2 gets 3 and Level3 gets 1.
        var ratings = Enumerable.Range(1, 14).Select(i => ("Level" + i, 1 + i % 3));
        Mission(15, [("UnlockedLevel", 15), .. ratings]);
        Win();
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal(15, Pref("UnlockedLevel"));

        // Home, Play and Select walk from the home scene to the level screen, where LevelId
        // defaults to the highest unlocked level, 15.
        Click("Home");
        Click("Play");
        Click("Select");
        Assert.Equal(2, LoadedScene);
        Assert.Equal(15, Pref("LevelId"));
        Assert.Equal("15_2", Sprite("15"));
        for (int i = 1; i <= 15; i++)
        {
            // A stored rating of 0 maps to the null entry, which matches a stars image with no
            // sprite.
            Assert.Equal(StarNames[Pref("Level" + i)], LevelStars(i));
        }
    }

    [Fact]
    public void FailedPanelButtonsResetTimeAndLoadTheirScenes()
    {
        // Each button gets its own fresh mission. Ten hurts empty the health, and 0.6 seconds
        // covers the fail panel's delay.
        foreach ((string button, int scene) in new[] { ("Restart", 4), ("Home", 0) })
        {
            Mission(4);
            for (int i = 0; i < 10; i++)
            {
                Player.Hurt();
            }
            Wait(0.6f);
            Assert.Equal(0f, Time.timeScale);
            Click(button);
            Assert.Equal((1f, scene), (Time.timeScale, LoadedScene));
        }
    }

    [Fact]
    public void RatePromptShowsOnTheThirdWinUntilRated()
    {
        foreach (string button in new[] { "Later", "Feedback", "RateUs" })
        {
            // CallLUK set to 2 before a win makes LetUsKnow appear. Each button closes it, and
            // only RateUs writes LetUsKnow as 1.
            Mission(1, ("CallLUK", 2));
            Win();
            Wait(Frame);
            Assert.NotNull(Find("LetUsKnow"));
            Click(button);
            Assert.Null(Find("LetUsKnow"));
            Assert.Equal(button == "RateUs" ? 1 : 0, Pref("LetUsKnow"));
        }
        // After RateUs, the same CallLUK value and a win show LevelComplete with no prompt.
        // Restart keeps the stored prefs because it doesn't reset the engine.
        PlayerPrefs.SetInt("CallLUK", 2);
        Click("Restart");
        Go();
        Win();
        Wait(Frame);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Null(Find("LetUsKnow"));
    }
}

/*
 * Level-play tests drive the game through the static Game helpers and check visible results:
 * object presence, texts, sprites and saved prefs. They cover where the player starts, star
 * ratings and score totals by finishing time, levels ending once the rounds are spent, score
 * popups, judgement at time-out, and the enemy switch in the train mission. Waits are chosen just
 * below and just above the moment each change is expected, so each assertion pair pins down when
 * that change happens.
 */
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void GoPlacesThePlayerAtTheCheckpointFacingTheLevel()
    {
        Mission(4);
        Assert.NotNull(Find("Level4"));
        Assert.Null(Find("Level5"));
        Transform player = Find("FPS Player").transform;
        // The player is expected to stand exactly on the fourth child of the level's checkpoint.
        Assert.Equal(Find("CheckPoint4").transform.GetChild(3).position, player.position);
        Vector3 toTarget = Find("Target").transform.position - player.position;
        Vector3 forward = player.rotation * new Vector3(0f, 0f, 1f);
        // Rotating the unit forward axis by the player's rotation should give the unit vector
        // toward the target, so the length of their difference is expected to be 0 to three
        // decimal places.
        Assert.Equal(0f, (forward - toTarget * (1f / toTarget.magnitude)).magnitude, 3);
        Wait(0.5f);
        Assert.Null(Find("CheckPoint4"));

        Mission(3);
        Wait(1f);
        Assert.NotNull(Find("CheckPoint3"));
    }

    [Fact]
    public void AllTargetsHitRateByTimeAndKeepTheBestRating()
    {
        Mission(4);
        Assert.Equal("0/2", Text("HitsText"));
        Player.Hit();
        Wait(Frame);
        Assert.Equal("1/2", Text("HitsText"));
        Player.Hit();
        Wait(1.9f);
        Assert.Null(Find("LevelComplete"));
        Wait(0.2f);
        // The panel is absent 1.9 s after the second hit and present by 2.1 s. A fast win gives
        // ThreeStar and 3000, a win after 60 s gives TwoStar and 2000 with a total of
        // 3000+2000=5000, and after 75 s OneStar and 1000 with a total of 6000, while Level4 stays
        // at 3, the best rating so far.
        Assert.Equal(("ThreeStar", "3000", 3, 3000), (Sprite("Stars"), Text("LevelScoreText"), Pref("Level4"), Pref("TotalScore")));

        Click("Restart");
        Go();
        Wait(60f);
        Win();
        Assert.Equal(("TwoStar", "2000", 3, 5000), (Sprite("Stars"), Text("LevelScoreText"), Pref("Level4"), Pref("TotalScore")));

        Click("Restart");
        Go();
        Wait(75f);
        Win();
        Assert.Equal(("OneStar", "1000", 3, 6000), (Sprite("Stars"), Text("LevelScoreText"), Pref("Level4"), Pref("TotalScore")));
    }

    [Fact]
    public void SpentRoundsEndLevelThreeByItsPassMark()
    {
        // Ten hits with the last round spent in the same frame are scored once.
        foreach ((int hits, string panel, int score) in new[] { (10, "LevelComplete", 3000), (7, "LevelComplete", 1000), (6, "LevelFailed", 0) })
        {
            // Ten hits complete the level for 3000 and seven for 1000, while six fail it, so the
            // pass mark lies between six and seven hits. Each expected total is that pass's own
            // score, not a running sum.
            Mission(3);
            Hit(hits);
            for (int i = 0; i < 10; i++)
            {
                Assert.True(Player.Fire());
            }
            Wait(2.1f);
            Assert.NotNull(Find(panel));
            Assert.Equal(score, Pref("TotalScore"));
        }
    }

    [Fact]
    public void ScorePopupAddsOnceAndThirtyFiveCompletesAtOnce()
    {
        Mission(2);
        // Score(10) then Score(25) reach 35, which completes the level; the panel is expected
        // between 2.0 and 2.1 seconds after the second score.
        Assert.True(Player.Score(10));
        Wait(1f);
        Assert.Equal("10", Text("ScoreText"));
        Wait(1.1f);
        Assert.Null(Find("ScorePopup"));
        Player.Score(25);
        Wait(1f);
        Assert.Null(Find("LevelComplete"));
        Wait(1.1f);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal(("ThreeStar", "3000", 3), (Sprite("Stars"), Text("LevelScoreText"), Pref("Level2")));

        // 35 with the last round spent completes and scores once.
        Mission(2);
        for (int i = 0; i < 6; i++)
        {
            Assert.True(Player.Fire());
        }
        Player.Score(35);
        Wait(2.1f);
        Assert.Equal(3000, Pref("TotalScore"));
    }

    [Fact]
    public void TimeOutJudgesTheScoreAtTwentyFive()
    {
        foreach ((int points, string panel) in new[] { (25, "LevelComplete"), (24, "LevelFailed") })
        {
            Mission(8);
            // After 183 s, past the 3:00 clock, 25 points complete the level and 24 fail it.
            Player.Score(points);
            Wait(183f);
            Assert.NotNull(Find(panel));
        }
    }

    [Fact]
    public void TrainMissionSwitchesEnemiesAfterThirtyEightAndAHalfSeconds()
    {
        Mission(15, ("UnlockShotGun", 1), ("WeaponId", 2));
        // The switch is expected between 38.4 s and 38.6 s. Afterwards the three named enemies
        // fire and need two hits, while the clone does not fire and needs three.
        Wait(38.4f);
        Assert.Null(Find("Enemy1"));
        Assert.NotNull(Find("OldEnemy"));
        Wait(0.2f);
        Assert.Equal(Find("SwitchLocation").transform.position, Find("FPS Player").transform.position);
        Assert.Null(Find("OldEnemy"));
        foreach (string enemy in new[] { "Enemy1", "Enemy2", "Enemy3" })
        {
            Assert.True(Find(enemy).GetComponent<EnemyFiring>().enabled);
            Assert.True(Find(enemy).GetComponent<EnemyHealth>().enabled);
            Assert.Equal(2, Find(enemy).GetComponent<EnemyHealth>().hits);
        }
        Assert.False(Find("Enemy1(Clone)").GetComponent<EnemyFiring>().enabled);
        Assert.Equal(3, Find("Enemy1(Clone)").GetComponent<EnemyHealth>().hits);
    }
}

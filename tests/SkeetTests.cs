using UnityEngine;
using Xunit;
using static Game;

public class SkeetTests
{
    private static void HitTimes(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Player.Hit();
        }
    }

    [Fact]
    public void SecondSkeetLevelCompletesAtSixOfEight()
    {
        Mission(11);
        HitTimes(6);
        Wait(8 * 7f + 1.5f);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal("OneStar", Sprite("Stars"));
        Assert.Equal("1000", Text("LevelScoreText"));

        Mission(11);
        HitTimes(5);
        Wait(8 * 7f + 1.5f);
        Assert.Null(Find("LevelComplete"));
    }
}

using System.Linq;
using Xunit;
using static Game;

public class ResultTests
{
    private static readonly string[] StarNames = { null, "OneStar", "TwoStar", "ThreeStar" };

    [Fact]
    public void ClearingTheLastLevelOpensNoSixteenth()
    {
        var ratings = Enumerable.Range(1, 14).Select(i => ("Level" + i, 1 + i % 3));
        Mission(15, [("UnlockedLevel", 15), .. ratings]);
        for (int i = 0; i < 10; i++)
        {
            Player.Hit();
        }
        Wait(3f);
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal(15, Pref("UnlockedLevel"));

        Click("Home");
        Click("Play");
        Click("Select");
        Assert.Equal(2, Scene);
        Assert.Equal(15, Pref("LevelId"));
        Assert.Equal("15_2", Sprite("15"));
        for (int i = 1; i <= 15; i++)
        {
            Assert.Equal(StarNames[Pref("Level" + i)], LevelStars(i));
        }
    }
}

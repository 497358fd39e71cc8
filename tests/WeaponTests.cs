using Xunit;
using static Game;

public class WeaponTests
{
    [Fact]
    public void YesUnlocksTheTappedWeaponForItsPoints()
    {
        Load(3, ("TotalScore", 30000));
        Click("ShotGun");
        Click("Yes");
        Assert.Equal(1, Pref("UnlockShotGun"));
        Assert.Equal(0, Pref("UnlockRifle"));
        Assert.Equal(6000, Pref("TotalScore"));
        Assert.Equal("6000", Text("Score"));
        Assert.Null(Find("UnlockItem"));

        Click("Rifle");
        Click("Yes");
        Assert.NotNull(Find("EnoughPoints"));
        Assert.Equal(0, Pref("UnlockRifle"));
        Assert.Equal(6000, Pref("TotalScore"));
        Assert.Equal("6000", Text("Score"));
    }
}

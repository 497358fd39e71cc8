/*
 * Checks the weapon screen (scene 3): the score display, which weapon is selected by default, the
 * unlock dialog and what it costs, and Select loading the mission. Unlocking subtracts points from
 * TotalScore. When the points fall short, EnoughPoints appears and the pref is left as it was.
 */
using Xunit;
using static Game;

public class WeaponTests
{
    [Fact]
    public void FreshStartSelectsThePistolAndSelectLoadsTheMission()
    {
        // A fresh start unlocks and selects the pistol, and shows TotalScore as text.
        Load(3, ("TotalScore", 4200));
        Assert.Equal("4200", Text("Score"));
        Assert.Equal(1, Pref("UnlockPistol"));
        Assert.Equal(1, Pref("WeaponId"));
        Assert.Equal("Pistol2", Sprite("Pistol"));
        // The shotgun is locked, so tapping it opens UnlockItem, and BackArrow closes it.
        Click("ShotGun");
        Assert.NotNull(Find("UnlockItem"));
        Click("BackArrow");
        Assert.Null(Find("UnlockItem"));

        // Player.Click is used here without Click's two frames, so Loading can be seen before
        // scene 4 arrives one frame later.
        Assert.True(Player.Click("Select"));
        Assert.NotNull(Find("Loading"));
        Wait(Frame);
        Assert.Equal(4, LoadedScene);
    }

    [Fact]
    public void HighestUnlockedWeaponIsTheDefault()
    {
        // The shotgun is the highest unlocked weapon, so it becomes WeaponId 2.
        Load(3, ("UnlockShotGun", 1));
        Assert.Equal(2, Pref("WeaponId"));
        Assert.Equal("Pistol1", Sprite("Pistol"));
        Assert.Equal("ShotGun2", Sprite("ShotGun"));
        Click("Pistol");
        Assert.Equal(1, Pref("WeaponId"));
        Assert.Equal("Pistol2", Sprite("Pistol"));
        Assert.Equal("ShotGun1", Sprite("ShotGun"));
    }

    [Fact]
    public void YesUnlocksTheTappedWeaponForItsPoints()
    {
        // Unlocking the shotgun takes 30000 − 6000 = 24000 points, which leaves 6000, not enough
        // for the rifle.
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

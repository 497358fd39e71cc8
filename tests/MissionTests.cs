/*
 * Mission tests check the briefing and the start of play: the objective typed out letter by
 * letter, the Go button, which HUD parts each level shows, the weapons and clips each level sets,
 * and the countdown timer with its time-out. The Weapon helper reaches a weapon through the
 * Objective's fourth first-person entry, so it works only while the Objective object is still
 * present.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MissionTests
{
    /// <summary>
    /// The slot indexes PlayerWeapons.weaponOrder; the weapon in that slot carries the
    /// WeaponBehavior.
    /// </summary>
    private static WeaponBehavior Weapon(int slot)
    {
        PlayerWeapons weapons = Find("Objective").GetComponent<Objective>().firstPerson[3].GetComponent<PlayerWeapons>();
        return weapons.weaponOrder[slot].GetComponent<WeaponBehavior>();
    }

    [Fact]
    public void BriefingTypesTheObjectiveAndGoStartsTheMission()
    {
        const string objective = "HOWDY PARTNER! RIDE HORSEBACK AND EXPLORE NEW TOWN.";
        Load(4, ("LevelId", 1), ("CharacterId", 1));
        // One letter is added every 0.1 s: "H" at once, "HO" after 0.1 s, and the full text after
        // 0.1 s for each of the remaining letters. Go appears 0.1 s after that.
        Assert.Equal("H", Text("ObjectiveText"));
        Wait(0.1f);
        Assert.Equal("HO", Text("ObjectiveText"));
        Wait(0.1f * (objective.Length - 2));
        Assert.Equal(objective, Text("ObjectiveText"));
        Assert.Null(Find("Go"));
        Wait(0.1f);
        Assert.NotNull(Find("Go"));
        Assert.Equal("3:00", Text("TimeText"));
        Assert.NotNull(Find("Hits"));
        Assert.Null(Find("ScoreBar"));

        Click("Go");
        Assert.Null(Find("Objective"));
        Assert.NotNull(Find("PlayerControls"));
        Assert.NotNull(Find("LevelObjects"));
        Assert.NotNull(Find("CheckPoints"));
        Wait(1f);
        Assert.Equal("2:59", Text("TimeText"));
    }

    [Fact]
    public void ShootingLevelsGetTheScoreBarAndFixedClips()
    {
        Load(4, ("LevelId", 2), ("UnlockPistol", 1), ("UnlockRifle", 1), ("WeaponId", 3));
        Assert.NotNull(Find("ScoreBar"));
        Assert.Null(Find("Hits"));
        // Level 2 is expected to start on weapon 5 and to give slots 2 and 5 six-round clips with
        // no spare ammo, leaving slot 3 unowned even though WeaponId is 3.
        Assert.Equal(5, Find("Objective").GetComponent<Objective>().firstPerson[3].GetComponent<PlayerWeapons>().firstWeapon);
        foreach (int slot in new[] { 2, 5 })
        {
            Assert.True(Weapon(slot).haveWeapon);
            Assert.Equal((0, 6, 6), (Weapon(slot).ammo, Weapon(slot).bulletsPerClip, Weapon(slot).bulletsLeft));
        }
        Assert.False(Weapon(3).haveWeapon);

        Load(4, ("LevelId", 3), ("UnlockPistol", 1));
        Assert.Equal((0, 10, 10), (Weapon(2).ammo, Weapon(2).bulletsPerClip, Weapon(2).bulletsLeft));
        Load(4, ("LevelId", 4), ("UnlockPistol", 1));
        // Clips differ by level: level 3 gives ten rounds with no spare, while level 4 gives seven
        // rounds plus 21 spare.
        Assert.Equal((21, 7, 7), (Weapon(2).ammo, Weapon(2).bulletsPerClip, Weapon(2).bulletsLeft));
    }

    [Fact]
    public void TimerCountsDownOnceASecondAndPadsSeconds()
    {
        Mission(4);
        Assert.Equal("3:00", Text("TimeText"));
        Wait(1f);
        Assert.Equal("2:59", Text("TimeText"));
        Wait(50f);
        // After 51 s in all, 180-51=129 s remain, shown as 2:09 with the seconds padded to two
        // digits.
        Assert.Equal("2:09", Text("TimeText"));
    }

    [Fact]
    public void TimeOutFailsOnlyTheLevelsThatFailByTime()
    {
        Mission(15);
        Assert.Equal("1:30", Text("TimeText"));
        Wait(90f);
        Assert.Equal("0:00", Text("TimeText"));
        // Level 15 starts at 1:30 = 90 s; at 0:00 it has not failed yet, and within the next
        // second it fails and time stops with timeScale 0.
        Assert.Null(Find("LevelFailed"));
        Wait(1f);
        Assert.NotNull(Find("LevelFailed"));
        Assert.Equal(0f, Time.timeScale);

        // Level 3 is judged by Hits at time-out: seven hits pass it.
        Mission(3);
        Hit(7);
        Wait(183f);
        Assert.Equal("0:00", Text("TimeText"));
        Assert.Null(Find("LevelFailed"));
        Assert.NotNull(Find("LevelComplete"));
    }
}

/*
 * Checks what the player sees and controls inside a mission: which camera layout, canvas and
 * controls each level type builds, when the weapon-switch button appears, the train carrying the
 * player, rider footstep audio, the ammo counter, the health bar leading to the fail panel, the
 * third-person camera orbit and the rider's material. Each fact starts from Mission, which resets
 * the engine and prefs. Wait then advances engine time so frame-driven scripts can react before
 * the asserts.
 */
using UnityEngine;
using Xunit;
using static Game;

public class PlayerTests
{
    [Fact]
    public void ShootingLevelIsFirstPersonAndRidingLevelThirdPerson()
    {
        // The later Mission(1) reloads scene 4 on a fresh engine, so the asserts after it see only
        // level 1's objects and none left over from level 2.
        Mission(2);
        Wait(0.1f);
        Assert.NotNull(Find("FirstPersonCanvas"));
        Assert.NotNull(Find("Weapons"));
        // Crosshair(Clone) is asserted to exist in both layouts, and only its GUITexture's enabled
        // flag tells them apart.
        Assert.True(Find("Crosshair(Clone)").GetComponent<GUITexture>().enabled);
        Assert.Null(Find("ThirdPersonCanvas"));
        Assert.Null(Find("MoveLeft"));
        Assert.Null(Find("MoveRight"));
        Assert.Null(Find("PlayerHealth"));

        Mission(1);
        Wait(0.1f);
        Assert.NotNull(Find("ThirdPersonCanvas"));
        Assert.NotNull(Find("Rider"));
        Assert.NotNull(Find("Horse"));
        Assert.Null(Find("FirstPersonCanvas"));
        Assert.Null(Find("Weapons"));
        Assert.False(Find("Crosshair(Clone)").GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void ChangeGunShowsOnlyWithAllThreeWeapons()
    {
        // Mission already unlocks the pistol, so the first call gives two weapons and the second
        // gives three, and ChangeGun must appear only in the second.
        Mission(4, ("UnlockShotGun", 1));
        Assert.Null(Find("ChangeGun"));
        Mission(4, ("UnlockShotGun", 1), ("UnlockRifle", 1));
        Assert.NotNull(Find("ChangeGun"));
    }

    [Fact]
    public void TrainCarriesThePlayerOnLevelFifteen()
    {
        Mission(15);
        // Assert.Same compares transform references, so the player must be parented directly under
        // Train.
        Assert.Same(Find("Train").transform, Find("FPS Player").transform.parent);
    }

    [Fact]
    public void RiderFootstepsFollowItsSpeed()
    {
        Mission(1);
        GameObject rider = Find("Rider");
        // Speeds of 0.5 and 0.05 fall on either side of the footstep threshold, and one Frame of
        // Wait lets the audio follow the change.
        rider.GetComponent<Animator>().SetFloat("Speed", 0.5f);
        Wait(Frame);
        Assert.True(rider.GetComponent<AudioSource>().isPlaying);
        rider.GetComponent<Animator>().SetFloat("Speed", 0.05f);
        Wait(Frame);
        Assert.False(rider.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AmmoShowsTheDrawnWeaponsRounds()
    {
        // With the rifle unlocked, WeaponId 3 overrides Mission's pistol default, because prefs
        // are set in array order and later entries overwrite earlier ones.
        Mission(4, ("UnlockRifle", 1), ("WeaponId", 3));
        Assert.Equal("5/15", Text("BulletsText"));
        Assert.True(Player.Fire());
        Wait(Frame);
        Assert.Equal("4/15", Text("BulletsText"));
    }

    [Fact]
    public void TenHitsEmptyTheHealthBarAndFail()
    {
        Mission(4);
        // The health bar's first child is the fill, with its x scale as the health fraction: 1
        // drops to 0.9 after one Hurt and to 0 after ten.
        Transform bar = Find("PlayerHealth").transform.GetChild(0);
        Assert.True(Player.Hurt());
        Assert.Equal(0.9f, bar.localScale.x, 4);
        for (int i = 0; i < 9; i++)
        {
            Player.Hurt();
        }
        Assert.Equal(0f, bar.localScale.x, 4);
        // The fail panel must appear between 0.4 and 0.6 seconds after the tenth hit.
        Wait(0.4f);
        Assert.Null(Find("LevelFailed"));
        Wait(0.2f);
        Assert.NotNull(Find("LevelFailed"));
    }

    [Fact]
    public void MouseTurnsTheCameraAroundTheMountedRidersHorse()
    {
        Mission(1);
        Transform camera = Find("ThirdPersonCamera").transform;
        Transform horse = Find("Horse").transform;
        // Yaw is measured between two frames after the first, so the turn rate of 2.4 degrees per
        // frame doesn't depend on the starting angle.
        EngineHost.SetAxis("Mouse X", 1f);
        Wait(Frame);
        float yaw = camera.localEulerAngles.y;
        Wait(Frame);
        Assert.Equal(yaw + 2.4f, camera.localEulerAngles.y, 3);
        Assert.Equal(5f, (horse.position - camera.position).magnitude, 3);

        // Holding Mouse Y at -1 for a second drives the pitch to the upper clamp of 80 degrees.
        EngineHost.SetAxis("Mouse Y", -1f);
        Wait(1f);
        Assert.Equal(80f, camera.localEulerAngles.x, 3);

        // Once dismounted, the camera orbits the rider at the same distance of 5.
        Find("Rider").GetComponent<RiderControllerMounted>().IsInHorse = false;
        Wait(Frame);
        Assert.Equal(5f, (Find("Rider").transform.position - camera.position).magnitude, 3);
        // ClampAngle brings -730 back to -10, two full turns added, which lies inside ±360. 850
        // ends at the upper bound of 80.
        Assert.Equal(80f, MouseOrbitImproved.ClampAngle(850f, -20f, 80f));
        Assert.Equal(-10f, MouseOrbitImproved.ClampAngle(-730f, -360f, 360f));
    }

    [Fact]
    public void CharacterIdPicksTheRidersMaterial()
    {
        // CharacterId 2 overrides Mission's default of 1 and selects the Cowboy2 material.
        Mission(1, ("CharacterId", 2));
        Assert.Equal("Cowboy2", Find("Rider").GetComponent<SkinnedMeshRenderer>().material.name);
    }
}

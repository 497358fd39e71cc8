using UnityEngine;
using Xunit;
using static Game;

public class PlayerTests
{
    [Fact]
    public void ShootingLevelIsFirstPersonAndRidingLevelThirdPerson()
    {
        Mission(2);
        Wait(0.1f);
        Assert.NotNull(Find("FirstPersonCanvas"));
        Assert.NotNull(Find("Weapons"));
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
}

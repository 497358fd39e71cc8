/*
 * Menu and shop tests load scenes directly and check dialogs, quitting, which scene is loaded, and
 * the purchase flags kept in prefs. A purchase counts only after StoreBilling.MarkPaid is called
 * for its product; without it, a click must change no flag and the button must stay.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// Every unlock flag; a restore of the unlock-all product is expected to set each of them to 1.
    /// </summary>
    private static readonly string[] Flags = { "RemoveAds", "UnlockCharacter1", "UnlockCharacter2", "UnlockCharacter3", "UnlockPistol", "UnlockShotGun", "UnlockRifle" };

    [Fact]
    public void EscapeOpensTheExitDialogAndPlayLoadsCharacterSelection()
    {
        Load(0);
        Key("Escape");
        Assert.NotNull(Find("ExitDialog"));
        Click("No");
        Assert.Null(Find("ExitDialog"));

        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Key("Escape");
        // The quitting event is unsubscribed straight after the click so that the handler cannot
        // outlive this test.
        Click("Yes");
        Application.quitting -= onQuit;
        Assert.True(quit);

        Click("Play");
        Assert.Equal(1, LoadedScene);
    }

    [Fact]
    public void RemoveAdsButtonIsGoneOnceAdsAreRemoved()
    {
        Load(0, ("RemoveAds", 1));
        Assert.Null(Find("RemoveAds"));
        Assert.NotNull(Find("Play"));
    }

    [Fact]
    public void UnpaidPurchasesUnlockNothing()
    {
        foreach ((int scene, string button) in new[] { (0, "RemoveAds"), (0, "Restore"), (1, "UnlockCharacters"), (1, "UnlockAll"), (3, "UnlockWeapons"), (3, "UnlockAll") })
        {
            Load(scene);
            Click(button);
            // Only the flags that a purchase would set are checked, which leaves out
            // UnlockCharacter1 and UnlockPistol.
            Assert.All(new[] { "RemoveAds", "UnlockCharacter2", "UnlockCharacter3", "UnlockShotGun", "UnlockRifle" }, flag => Assert.Equal(0, Pref(flag)));
            Assert.NotNull(Find(button));
        }
    }

    [Fact]
    public void PaidProductSetsItsFlagsAndItsButtonGoes()
    {
        Load(1);
        StoreBilling.MarkPaid("inapp_unlockcharacters");
        Click("UnlockCharacters");
        Assert.Equal(1, Pref("UnlockCharacter2"));
        Assert.Equal(1, Pref("UnlockCharacter3"));
        Assert.Equal(0, Pref("RemoveAds"));
        Assert.Null(Find("UnlockCharacters"));
        Assert.NotNull(Find("UnlockAll"));
        // Buying the characters is also expected to select character 3, and the UnlockAll button
        // stays because that product is still unbought.
        Assert.Equal(3, Pref("CharacterId"));
    }

    [Fact]
    public void RestoreOfUnlockAllSetsEveryFlag()
    {
        Load(0);
        StoreBilling.MarkPaid("inapp_unlockall");
        Click("Restore");
        Assert.All(Flags, flag => Assert.Equal(1, Pref(flag)));
        Assert.Null(Find("RemoveAds"));
    }

    [Fact]
    public void NumberKeysLoadScenes()
    {
        foreach ((string key, int scene) in new[] { ("0", 0), ("9", 1), ("8", 2), ("7", 3), ("6", 4) })
        {
            Load(4, ("LevelId", 1));
            // Renaming the scene's object proves a new load happened, including key "6", which
            // reloads scene 4 itself: a rebuilt scene no longer has "Before".
            Find("ReloadLvl").name = "Before";
            Key(key);
            Assert.Equal(scene, LoadedScene);
            Assert.Null(Find("Before"));
        }
    }
}

/*
 * Checks the character screen (scene 1) and the level screen (scene 2): which entry is selected by
 * default, which ones show a lock, how tapping moves the highlight, and where Select and Back
 * lead. A button's sprite ending in _2 marks the highlighted entry and _1 one that isn't
 * highlighted. A tap on a locked entry only moves the highlight and leaves the stored choice as it
 * was.
 */
using Xunit;
using static Game;

public class SelectionTests
{
    /// <summary>
    /// A button counts as locked when its first child, the lock overlay, is active.
    /// </summary>
    private static bool Locked(string button)
    {
        return Find(button).transform.GetChild(0).gameObject.activeSelf;
    }

    [Fact]
    public void FreshStartSelectsTheFirstCharacter()
    {
        // With empty prefs, opening the screen writes CharacterId 1.
        Load(1);
        Assert.Equal(1, Pref("CharacterId"));
        Assert.Equal("Character1_2", Sprite("Character1"));
        Assert.False(Locked("Character1"));
        Assert.True(Locked("Character2"));
        Click("Select");
        Assert.Equal(2, LoadedScene);

        Load(1);
        Click("Back");
        Assert.Equal(0, LoadedScene);
    }

    [Fact]
    public void HighestUnlockedCharacterIsTheDefaultAndALockedOneIsOnlyHighlighted()
    {
        // Character 2 is the highest unlocked, so it becomes the default. Tapping the locked
        // character 3 moves the highlight but keeps CharacterId at 2.
        Load(1, ("UnlockCharacter2", 1));
        Assert.Equal(2, Pref("CharacterId"));
        Assert.Equal("Character1_1", Sprite("Character1"));
        Assert.Equal("Character2_2", Sprite("Character2"));
        Click("Character3");
        Assert.Equal("Character3_2", Sprite("Character3"));
        Assert.Equal("Character2_1", Sprite("Character2"));
        Assert.Equal(2, Pref("CharacterId"));
        Click("Character1");
        Assert.Equal(1, Pref("CharacterId"));
    }

    [Fact]
    public void FreshStartOpensAndSelectsLevelOneOnly()
    {
        Load(2);
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.Equal(1, Pref("LevelId"));
        Assert.Equal("1_2", Sprite("1"));
        Assert.False(Locked("1"));
        Assert.True(Locked("2"));
        Click("Select");
        Assert.Equal(3, LoadedScene);

        Load(2);
        Click("Back");
        Assert.Equal(1, LoadedScene);
    }

    [Fact]
    public void StarsFollowRatingsAndOnlyUnlockedLevelsCanBeTapped()
    {
        // LevelId defaults to 4, the highest unlocked level, which has no rating and so no stars
        // sprite. Tapping level 9, beyond the unlock, changes neither the pref nor the highlight.
        Load(2, ("UnlockedLevel", 4), ("Level1", 1), ("Level2", 2), ("Level3", 3));
        Assert.Equal(4, Pref("LevelId"));
        Assert.Equal("OneStar", LevelStars(1));
        Assert.Equal("TwoStar", LevelStars(2));
        Assert.Equal("ThreeStar", LevelStars(3));
        Assert.Null(LevelStars(4));
        Click("2");
        Assert.Equal(2, Pref("LevelId"));
        Assert.Equal("2_2", Sprite("2"));
        Assert.Equal("4_1", Sprite("4"));
        Click("9");
        Assert.Equal(2, Pref("LevelId"));
        Assert.Equal("2_2", Sprite("2"));
        Assert.Equal("9_1", Sprite("9"));
    }
}

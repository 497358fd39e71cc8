using UnityEngine;

/// <summary>
/// Opens the store pages: the game's own, from Application.identifier, and the maker's list of
/// games, from Application.companyName.
/// </summary>
public static class AGameUtils
{
    #region Methods

    public static void rateUsLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public static void moreAppsLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + Application.companyName);
    }

    #endregion Methods
}

using UnityEngine;

/// <summary>
/// Buys and restores in-app products through the store, and stores what each paid product unlocks.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
    #region Before First Frame Update

    public PurchaseHandler()
    {
    }

    #endregion Before First Frame Update

    #region Interface Methods

    public void Purchase(string productId)
    {
        // An unpaid product changes nothing.
        if (StoreBilling.Purchase(productId))
        {
            Unlock(productId);
        }
    }

    public void Restore()
    {
        foreach (string productId in StoreBilling.Restore())
        {
            Unlock(productId);
        }
    }

    #endregion Interface Methods

    #region Methods

    /// <summary>
    /// The screens read these flags each frame. inapp_unlockall sets every one of them.
    /// </summary>
    private void Unlock(string productId)
    {
        bool all = productId == "inapp_unlockall";
        if (all || productId == "inapp_removeads")
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
        if (all || productId == "inapp_unlockcharacters")
        {
            PlayerPrefs.SetInt("UnlockCharacter1", 1);
            PlayerPrefs.SetInt("UnlockCharacter2", 1);
            PlayerPrefs.SetInt("UnlockCharacter3", 1);
        }
        if (all || productId == "inapp_unlockweapons")
        {
            PlayerPrefs.SetInt("UnlockPistol", 1);
            PlayerPrefs.SetInt("UnlockShotGun", 1);
            PlayerPrefs.SetInt("UnlockRifle", 1);
        }
    }

    #endregion Methods
}

/*
 * Level-failed screen: it shows ads unless RemoveAds is set, and its buttons restore the time
 * scale before loading scene 0 or reloading scene 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFailed : MonoBehaviour
{
    #region Before First Frame Update

    public LevelFailed()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showBanner();
        }
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
    }

    #endregion Engine Methods

    #region Interface Methods

    public void OnHome()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }

    public void OnRestart()
    {
        // The time scale survives a scene load, so it is reset first.
        Time.timeScale = 1f;
        SceneManager.LoadScene(4);
    }

    #endregion Interface Methods
}

/*
 * Main menu: unless RemoveAds is 1, it sets up the banner, preloads the selection interstitial and
 * shows ads. Escape, which is also the Android back key, opens the exit dialog. The RemoveAds
 * button is hidden once the purchase flag is set, and purchase and restore taps are handed to
 * purchaseHandler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    #region Variables

    public GameObject exitDialog;
    public PurchaseHandler purchaseHandler;

    #endregion Variables

    #region Before First Frame Update

    public MainMenu()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.ViewMain);
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
            // This preloads the same selection interstitial that LevelSelection and the Escape
            // handler below show.
            MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
            MoPubAds.showBanner();
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so the ad shows once a press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
            }
            if (!exitDialog.activeSelf)
            {
                exitDialog.SetActive(true);
            }
        }
        // Checked every frame, so the button goes away as soon as the flag is set. Once it is
        // inactive, Find returns null and the check stops matching.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1 && GameObject.Find("RemoveAds"))
        {
            GameObject.Find("RemoveAds").SetActive(false);
        }
    }

    #endregion Engine Methods

    #region Interface Methods

    public void OnPlay()
    {
        SceneManager.LoadScene(1);
    }

    public void OnMoreApps()
    {
        AGameUtils.moreAppsLink();
    }

    public void OnYes()
    {
        Application.Quit();
    }

    public void OnNo()
    {
        exitDialog.SetActive(false);
    }

    public void OnBuy(string name)
    {
        // Any button name that contains the product id starts that purchase; other names are
        // ignored.
        if (name.Contains("inapp_removeads"))
        {
            purchaseHandler.Purchase("inapp_removeads");
        }
    }

    public void OnRestore()
    {
        purchaseHandler.Restore();
    }

    #endregion Interface Methods
}

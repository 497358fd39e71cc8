/*
 * Runs the level-select screen from PlayerPrefs. Start makes sure at least level 1 is unlocked and
 * hides child 0 on every button from 1 up to UnlockedLevel. It preselects the highest unlocked
 * level and sets star sprites from the stored LevelN values. Tapping a button whose child 0 is
 * hidden stores that number as LevelId and swaps the selected and plain sprites. Select then loads
 * scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    #region Before First Frame Update

    public LevelSelection()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.ViewLevel);
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showBanner();
        }
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        }
        SetDefaultLevel();
        SetLevelStars();
    }

    #endregion Engine Methods

    #region Methods

    private void SetDefaultLevel()
    {
        // A missing key reads as 0, so a first run starts with level 1 unlocked.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }
        for (int i = 1; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            // Buttons are named "1" to "15". Child 0 is the marker that SelectLevel checks: hidden
            // means the level can be picked.
            GameObject.Find(i.ToString()).transform.GetChild(0).gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt("LevelId", PlayerPrefs.GetInt("UnlockedLevel"));
        // Sprites named like "3_2" mark the selected level and "3_1" an unselected one. Both are
        // loaded from Resources.
        GameObject.Find(PlayerPrefs.GetInt("UnlockedLevel").ToString()).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + PlayerPrefs.GetInt("UnlockedLevel").ToString() + "_2");
    }

    private void SetLevelStars()
    {
        for (int i = 1; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            // Values 1 to 3 set the matching star sprite on child 1; 0 or any other value leaves
            // the sprite as set in the scene.
            if (PlayerPrefs.GetInt("Level" + i.ToString(), 0) == 1)
            {
                GameObject.Find(i.ToString()).transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/OneStar");
            }
            else if (PlayerPrefs.GetInt("Level" + i.ToString(), 0) == 2)
            {
                GameObject.Find(i.ToString()).transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/TwoStar");
            }
            else if (PlayerPrefs.GetInt("Level" + i.ToString(), 0) == 3)
            {
                GameObject.Find(i.ToString()).transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/ThreeStar");
            }
        }
    }

    #endregion Methods

    #region Interface Methods

    public void SelectLevel(Button button)
    {
        // If child 0 is still active, the level is locked and the tap does nothing. Button names
        // must parse as integers.
        if (!GameObject.Find(button.name).transform.GetChild(0).gameObject.activeSelf)
        {
            PlayerPrefs.SetInt("LevelId", int.Parse(button.name));
            GameObject.Find(button.name).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + button.name + "_2");
            // The loop is fixed at 15 buttons and gives every one except the tapped button its
            // "_1" sprite, so only one shows "_2".
            for (int i = 1; i <= 15; i++)
            {
                if (i == int.Parse(button.name))
                {
                    continue;
                }
                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + i.ToString() + "_1");
            }
        }
    }

    public void OnBack()
    {
        SceneManager.LoadScene(1);
    }

    public void OnSelect()
    {
        SceneManager.LoadScene(3);
    }

    #endregion Interface Methods
}

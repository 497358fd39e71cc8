/*
 * Drives the level-complete screen. Start unlocks the next level in PlayerPrefs. It counts
 * completions in CallLUK and asks for a rating when the count reaches 3, unless the prompt was
 * already answered. On level 15 it hides Next and moves Restart into Next's place. Each button
 * resets the time scale and then loads a scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompleted : MonoBehaviour
{
    #region Variables

    private GameObject restartButton;
    private GameObject nextButton;
    public GameObject letUsKnow;

    #endregion Variables

    #region Before First Frame Update

    public LevelCompleted()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        // Ads appear only while RemoveAds is 0, which is also its value when the key is missing.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showBanner();
        }
    }

    private void Start()
    {
        restartButton = GameObject.Find("Restart");
        nextButton = GameObject.Find("Next");
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        // Clearing the highest unlocked level opens the next one, up to the last level 15, and
        // replaying an earlier level changes nothing. Example: LevelId 4 with UnlockedLevel 4 gives 5.
        if (PlayerPrefs.GetInt("LevelId", 0) == PlayerPrefs.GetInt("UnlockedLevel", 0) && PlayerPrefs.GetInt("UnlockedLevel", 0) < 15)
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel", 0) + 1);
        }
        // Both branches add one, so 0 becomes 1 and 2 becomes 3, and 3 triggers the prompt check
        // below.
        if (PlayerPrefs.GetInt("CallLUK") == 0)
        {
            PlayerPrefs.SetInt("CallLUK", 1);
        }
        else
        {
            PlayerPrefs.SetInt("CallLUK", PlayerPrefs.GetInt("CallLUK") + 1);
        }
        if (PlayerPrefs.GetInt("CallLUK") == 3)
        {
            CallLetUsKnow();
        }
        if (PlayerPrefs.GetInt("LevelId", 0) == 15)
        {
            // Both buttons were found in Start while still active; GameObject.Find skips inactive
            // objects, so Next has to be found before it is hidden here.
            restartButton.GetComponent<Transform>().position = nextButton.GetComponent<Transform>().position;
            nextButton.SetActive(false);
        }
        Debug.Log(PlayerPrefs.GetInt("LevelId", 0));
        Debug.Log(PlayerPrefs.GetInt("UnlockedLevel", 0));
    }

    #endregion Engine Methods

    #region Interface Methods

    public void OnHome()
    {
        // Time.timeScale carries over scene loads, so it is reset to normal before leaving.
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }

    public void OnRestart()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(4);
    }

    public void OnNext()
    {
        Time.timeScale = 1f;
        // Next is hidden on level 15, so from this screen LevelId goes up to 15 at most (14
        // becomes 15). Scene 4 then reads the new value.
        PlayerPrefs.SetInt("LevelId", PlayerPrefs.GetInt("LevelId", 0) + 1);
        SceneManager.LoadScene(4);
    }

    private void CallLetUsKnow()
    {
        // The prompt shows only while LetUsKnow is 0, and the counter then restarts so three more
        // completions are needed. Once LetUsKnow is set, CallLUK keeps counting past 3 and never
        // triggers again.
        if (PlayerPrefs.GetInt("LetUsKnow") == 0)
        {
            letUsKnow.SetActive(true);
            PlayerPrefs.SetInt("CallLUK", 0);
        }
    }

    #endregion Interface Methods
}

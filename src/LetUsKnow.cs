/*
 * Button handlers for the rating prompt: each one finds the object named LetUsKnow in the scene
 * and hides it.
 */
using UnityEngine;

public class LetUsKnow : MonoBehaviour
{
    #region Before First Frame Update

    public LetUsKnow()
    {
    }

    #endregion Before First Frame Update

    #region Interface Methods

    public void OnLater()
    {
        GameObject.Find("LetUsKnow").SetActive(false);
    }

    public void OnRateUs()
    {
        GameObject.Find("LetUsKnow").SetActive(false);
        // Once this flag is nonzero, LevelCompleted.CallLetUsKnow stops showing the prompt on
        // later completions.
        PlayerPrefs.SetInt("LetUsKnow", 1);
        AGameUtils.rateUsLink();
    }

    public void OnFeedback()
    {
        GameObject.Find("LetUsKnow").SetActive(false);
    }

    #endregion Interface Methods
}

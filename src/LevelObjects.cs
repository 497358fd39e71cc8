/*
 * On Awake, activates the child that matches the stored LevelId, counted from 1: LevelId 3 turns
 * on child index 2.
 */
using UnityEngine;

public class LevelObjects : MonoBehaviour
{
    #region Before First Frame Update

    public LevelObjects()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        EnableLevelObjects(PlayerPrefs.GetInt("LevelId", 0));
    }

    #endregion Engine Methods

    #region Methods

    private void EnableLevelObjects(int levelId)
    {
        transform.GetChild(levelId - 1).gameObject.SetActive(true);
    }

    #endregion Methods
}

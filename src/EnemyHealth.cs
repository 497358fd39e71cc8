using UnityEngine;

/// <summary>
/// An enemy's health: Level15 enables it and sets how many hits the enemy takes.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    #region Variables

    public int hits;

    #endregion Variables
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the player does: presses buttons, and the world events that the engine and the weapon
/// asset would turn into script calls. Each returns false where there is nothing to act on.
/// </summary>
public static class Player
{
    #region Interface Methods

    public static bool Click(string name)
    {
        GameObject gameObject = GameObject.Find(name);
        Button button = gameObject ? gameObject.GetComponent<Button>() : null;
        if (button)
        {
            button.onClick.Invoke();
        }
        return button;
    }

    // A mission target is hit.
    public static void Hit()
    {
        Hits.currentHits++;
    }

    // A bullseye ring worth points is hit: its score popup shows.
    public static bool Score(int points)
    {
        GameObject target = GameObject.Find("BullsEye");
        if (target)
        {
            target.GetComponent<BullsEye>().hitScore = points;
            target.GetComponent<BullsEye>().score.SetActive(true);
        }
        return target;
    }

    // The drawn weapon spends one round.
    public static bool Fire()
    {
        GameObject weapons = GameObject.Find("Weapons");
        for (int i = 0; weapons && i < weapons.transform.childCount; i++)
        {
            WeaponBehavior weapon = weapons.transform.GetChild(i).GetComponent<WeaponBehavior>();
            if (weapon && weapon.gameObject.activeSelf)
            {
                weapon.bulletsLeft--;
                return true;
            }
        }
        return false;
    }

    // The player is hit.
    public static bool Hurt()
    {
        GameObject health = GameObject.Find("PlayerHealth");
        if (health)
        {
            health.GetComponent<PlayerHealth>().DecreaseHealth();
        }
        return health;
    }

    #endregion Interface Methods
}

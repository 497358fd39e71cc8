/*
 * Runs a timed mid-level switch for level 15. Awake sets OnGround to false on every horse-enemy
 * animator. Start launches one coroutine. After 38.5 seconds it moves the player to a set point,
 * activates newEnemies and deactivates oldEnemies. It then turns on firing and health for the
 * enemies tagged Enemy1, Enemy2 and Enemy3, and sets how many hits kill them from the stored
 * WeaponId.
 */
using System.Collections;
using UnityEngine;

public class Level15 : MonoBehaviour
{
    #region Inspector Variables

    public GameObject train;
    public Transform switchLocation;
    public GameObject[] newEnemies;
    public GameObject[] oldEnemies;
    public Animator[] horseEnemies;

    #endregion Inspector Variables

    #region Before First Frame Update

    public Level15()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    private void Awake()
    {
        foreach (Animator horseEnemy in horseEnemies)
        {
            horseEnemy.SetBool("OnGround", false);
        }
    }

    private void Start()
    {
        StartCoroutine(SwitchMission());
    }

    #endregion Engine Methods

    #region Coroutines

    private IEnumerator SwitchMission()
    {
        // WaitForSeconds uses scaled time, so the switch is delayed for as long as Time.timeScale
        // is 0.
        yield return new WaitForSeconds(38.5f);
        // The player is found by its exact object name on each call. If nothing has that name,
        // Find returns null and this line throws.
        GameObject.Find("FPS Player").transform.position = switchLocation.position;
        foreach (GameObject go in newEnemies)
        {
            go.SetActive(true);
        }
        foreach (GameObject go in oldEnemies)
        {
            go.SetActive(false);
        }
        // FindGameObjectsWithTag returns only active objects, so it must run after newEnemies are
        // activated for them to be included.
        GameObject[] tagObjects = GameObject.FindGameObjectsWithTag("Enemy1");
        foreach (GameObject tagObject in tagObjects)
        {
            // Objects named Enemy1(Clone), the default name of an instantiated copy, are skipped
            // and keep their current state.
            if (tagObject.name != "Enemy1(Clone)")
            {
                tagObject.GetComponent<EnemyFiring>().enabled = true;
                tagObject.GetComponent<EnemyHealth>().enabled = true;
                // WeaponId 1 sets hits to 4, 2 sets it to 2 and 3 sets it to 1. Any other value,
                // including the default 0, keeps the hits already set on the component.
                if (PlayerPrefs.GetInt("WeaponId", 0) == 1)
                {
                    tagObject.GetComponent<EnemyHealth>().hits = 4;
                }
                else if (PlayerPrefs.GetInt("WeaponId", 0) == 2)
                {
                    tagObject.GetComponent<EnemyHealth>().hits = 2;
                }
                else if (PlayerPrefs.GetInt("WeaponId", 0) == 3)
                {
                    tagObject.GetComponent<EnemyHealth>().hits = 1;
                }
            }
        }

        // Enemy2 and Enemy3 get the same setup but without the name filter.
        tagObjects = GameObject.FindGameObjectsWithTag("Enemy2");
        foreach (GameObject tagObject in tagObjects)
        {
            tagObject.GetComponent<EnemyFiring>().enabled = true;
            tagObject.GetComponent<EnemyHealth>().enabled = true;
            if (PlayerPrefs.GetInt("WeaponId", 0) == 1)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 4;
            }
            else if (PlayerPrefs.GetInt("WeaponId", 0) == 2)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 2;
            }
            else if (PlayerPrefs.GetInt("WeaponId", 0) == 3)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 1;
            }
        }

        tagObjects = GameObject.FindGameObjectsWithTag("Enemy3");
        foreach (GameObject tagObject in tagObjects)
        {
            tagObject.GetComponent<EnemyFiring>().enabled = true;
            tagObject.GetComponent<EnemyHealth>().enabled = true;
            if (PlayerPrefs.GetInt("WeaponId", 0) == 1)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 4;
            }
            else if (PlayerPrefs.GetInt("WeaponId", 0) == 2)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 2;
            }
            else if (PlayerPrefs.GetInt("WeaponId", 0) == 3)
            {
                tagObject.GetComponent<EnemyHealth>().hits = 1;
            }
        }
    }

    #endregion Coroutines
}

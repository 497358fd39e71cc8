/*
 * Runs the briefing panel before a level starts. Awake reads PlayerPrefs to grant the weapons
 * flagged UnlockPistol, UnlockShotGun and UnlockRifle. It sets their ammo for levels 2, 3, 6, 8,
 * 11 and 12 and picks the starting weapon from WeaponId. Start shows the score bar on levels 2 and
 * 8, types the level's objective one letter at a time with a sound, and hides the first-person
 * objects and the crosshair. While the panel is enabled the level timer is off. OnGo closes the
 * panel and turns on controls, level objects and checkpoints.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Objective : MonoBehaviour
{
    #region Inspector Variables

    public GameObject hits;
    public GameObject scoreBar;
    public Text objectiveText;
    public AudioClip typingSound;
    /// <summary>
    /// Slots 0 to 5 are deactivated at Start and slot 3 must carry PlayerWeapons. Start overwrites
    /// slot 6 with the crosshair, so the array needs at least seven entries.
    /// </summary>
    public GameObject[] firstPerson;
    public TimeCounter timer;
    public GameObject playerControls;
    public GameObject levelObjects;
    public GameObject checkPoints;

    #endregion Inspector Variables

    #region Variables

    private int levelId;
    /// <summary>
    /// Starts as a single space, so an id with no matching case still types one space and then
    /// shows child 1.
    /// </summary>
    private string objectiveString = " ";

    #endregion Variables

    #region Before First Frame Update

    public Objective()
    {
    }

    #endregion Before First Frame Update

    #region Engine Methods

    /// <summary>
    /// Pairs with OnDisable: the timer stays off while the briefing is up. OnGo's SetActive(false)
    /// fires OnDisable, which turns the timer back on.
    /// </summary>
    private void OnEnable()
    {
        timer.enabled = false;
    }

    private void OnDisable()
    {
        timer.enabled = true;
    }

    private void Awake()
    {
        // Cached for the ammo rules below; Start reads the same pref again on its own.
        levelId = PlayerPrefs.GetInt("LevelId", 0);
        if (PlayerPrefs.GetInt("UnlockPistol", 0) == 1)
        {
            // weaponOrder slots 2, 3 and 5 go with UnlockPistol, UnlockShotGun and UnlockRifle.
            // Setting haveWeapon gives that weapon to the player.
            firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().haveWeapon = true;
            // On levels 2 and 8 the weapon gets ammo 0 and a clip of 6 that is already full.
            // Levels 3, 6, 11 and 12 use the same rule with 10. All other levels keep the
            // Inspector values.
            if (levelId == 2 || levelId == 8)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().bulletsPerClip = 6;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().bulletsLeft = 6;
            }
            if (levelId == 3 || levelId == 6 || levelId == 11 || levelId == 12)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().bulletsPerClip = 10;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().bulletsLeft = 10;
            }
        }
        if (PlayerPrefs.GetInt("UnlockShotGun", 0) == 1)
        {
            firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().haveWeapon = true;
            if (levelId == 2 || levelId == 8)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().bulletsPerClip = 6;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().bulletsLeft = 6;
            }
            if (levelId == 3 || levelId == 6 || levelId == 11 || levelId == 12)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().bulletsPerClip = 10;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().bulletsLeft = 10;
            }
        }
        if (PlayerPrefs.GetInt("UnlockRifle", 0) == 1)
        {
            firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().haveWeapon = true;
            if (levelId == 2 || levelId == 8)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().bulletsPerClip = 6;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().bulletsLeft = 6;
            }
            if (levelId == 3 || levelId == 6 || levelId == 11 || levelId == 12)
            {
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().ammo = 0;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().bulletsPerClip = 10;
                firstPerson[3].GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().bulletsLeft = 10;
            }
        }
        // WeaponId 1, 2 or 3 starts the player on slot 2, 3 or 5, the same slots unlocked above.
        // Any other value keeps the Inspector's firstWeapon.
        if (PlayerPrefs.GetInt("WeaponId", 0) == 1)
        {
            firstPerson[3].GetComponent<PlayerWeapons>().firstWeapon = 2;
        }
        else if (PlayerPrefs.GetInt("WeaponId", 0) == 2)
        {
            firstPerson[3].GetComponent<PlayerWeapons>().firstWeapon = 3;
        }
        else if (PlayerPrefs.GetInt("WeaponId", 0) == 3)
        {
            firstPerson[3].GetComponent<PlayerWeapons>().firstWeapon = 5;
        }
    }

    private void Start()
    {
        EnableScoreBar(PlayerPrefs.GetInt("LevelId", 0));
        SetObjectiveString(PlayerPrefs.GetInt("LevelId", 0));
        // At 0.1 seconds per character, a 50-character objective takes about 5 seconds to type.
        StartCoroutine(StartTyping(0.1f));
        DisableFirstPerson();
    }

    #endregion Engine Methods

    #region Methods

    private void EnableScoreBar(int levelId)
    {
        // Levels 2 and 8 swap the hits display for the score bar; other levels keep the scene's
        // setup.
        if (levelId == 2 || levelId == 8)
        {
            hits.SetActive(false);
            scoreBar.SetActive(true);
        }
    }

    private void SetObjectiveString(int levelId)
    {
        // Levels 1 to 15 each have a line; any other id leaves the single-space default.
        switch (levelId)
        {
            case 1:
                objectiveString = "HOWDY PARTNER! RIDE HORSEBACK AND EXPLORE NEW TOWN.";
                break;

            case 2:
                objectiveString = "ATTABOY! LET'S SHOW SOME SHOOTING SKILLS TO THESE TOWNSFOLK.";
                break;

            case 3:
                objectiveString = "LET'S CELEBRATE YOUR VICTORY IN BAR!";
                break;

            case 4:
                objectiveString = "WATCH OUT FELLA! KILL ARMED RIVALS. AVOID KILLING INNOCENT FOLKS!";
                break;

            case 5:
                objectiveString = "MORE ENEMIES! LET'S PARCEL THEM TO HELL.";
                break;

            case 6:
                objectiveString = "HEY COWBOY! PARTICIPATE IN SKEET SHOOTING CHAMPIONSHIP.";
                break;

            case 7:
                objectiveString = "HURRY UP! KILL UNDEAD SKELETON ARMY MARCHING TOWARDS TOWN HALL.";
                break;

            case 8:
                objectiveString = "HEY PARTNER! ARE YOU SKILLED ENOUGH TO HIT MOVING TARGETS?";
                break;

            case 9:
                objectiveString = "MEET LOCAL GANG LORD TO SETTLE DOWN TERMS FOR PEACE.";
                break;

            case 10:
                objectiveString = "MORE RIVAL GANGS HIDDEN OUTDOOR HIT THEM REALLY HARD! GET KILL OR KILL THEM ALL!";
                break;

            case 11:
                objectiveString = "HEY CHAMP! SAVE YOUR SHARPSHOOTER TITTLE SHOT MAXIMUM SKEET.";
                break;

            case 12:
                objectiveString = "TOWNSFOLK GETTING CRAZY WATCH OUT FOR FLYING BOTTLES SHOOT THEM OUT.";
                break;

            case 13:
                objectiveString = "RIDE TO GRAVEYARD A WITCH SUMMONS DEAD COWBOYS TO TAKE YOU DOWN.";
                break;

            case 14:
                objectiveString = "RIDE ON HORSEBACK TO STEAL ALL THE RAW GOLD LOADED ON TRAIN.";
                break;

            case 15:
                objectiveString = "HORSEMAN CHASING OUR TRAIN, HANG ON PARTNER AND SECURE THE GOLD.";
                break;

            default:
                break;
        }
    }

    private IEnumerator StartTyping(float waitTime)
    {
        for (int i = 0; i < objectiveString.Length; i++)
        {
            // Appends to whatever the text field already holds, one character per step.
            objectiveText.text = objectiveText.text + objectiveString[i];
            // Needs an AudioSource on this object; PlayOneShot lets the typing clicks overlap.
            gameObject.GetComponent<AudioSource>().PlayOneShot(typingSound);
            yield return new WaitForSeconds(waitTime);
            // Child 1 is shown only after the last character and its wait, that is once the whole
            // string has been typed.
            if (i == objectiveString.Length - 1)
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }

    public void OnGo()
    {
        // Deactivating the panel also stops the typing coroutine, because coroutines end when
        // their object is deactivated.
        gameObject.SetActive(false);
        EnablePlayerControls();
        EnableLevelObjects();
        EnableCheckPoints();
    }

    private void DisableFirstPerson()
    {
        // Slot 6 is replaced by a scene lookup on each Start, and the object name must match
        // exactly.
        firstPerson[6] = GameObject.Find("Crosshair(Clone)");
        for (int i = 0; i < firstPerson.Length; i++)
        {
            if (i < 6)
            {
                firstPerson[i].SetActive(false);
            }
            else if (i == 6)
            {
                // For slot 6 only the GUITexture component is disabled, and the object stays
                // active. Entries past index 6 are left alone.
                firstPerson[i].GetComponent<GUITexture>().enabled = false;
            }
        }
    }

    private void EnablePlayerControls()
    {
        // The activeSelf checks in each Enable helper mean a repeated Go only activates what is
        // still off.
        if (!playerControls.activeSelf)
        {
            playerControls.SetActive(true);
        }
    }

    private void EnableLevelObjects()
    {
        if (!levelObjects.activeSelf)
        {
            levelObjects.SetActive(true);
        }
    }

    private void EnableCheckPoints()
    {
        if (!checkPoints.activeSelf)
        {
            checkPoints.SetActive(true);
        }
    }

    #endregion Methods
}

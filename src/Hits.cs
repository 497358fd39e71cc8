/*
 * Tracks how many targets the player has hit in the current level, shows the count, and decides
 * when the level ends in success or failure. Start reads the level id from PlayerPrefs and sets
 * the target count. Update then runs every frame: it refreshes the counter label and starts the
 * completion coroutine once every target is hit. For levels 3, 6, 11 and 12 it also ends the level
 * early when the timer shows 0:00 or every owned weapon is out of bullets, passing or failing on a
 * fixed hit threshold. The coroutines wait, freeze time and show a panel; success then calls
 * SetStars, which grades the run by time or hits, shows stars and score, adds to the saved total
 * and keeps the best star count per level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update reads levelComplete, levelFail, timeText, three fpsWeapons entries and this object's
/// first child with no null checks. All of them must be set before the first frame, or it throws
/// every frame.
/// </summary>
public class Hits : MonoBehaviour
{
    /// <summary>
    /// Public and static, so any script can change it without a reference to this component; this
    /// class only reads it after Start resets it.
    /// </summary>
    public static int currentHits = 0;
    /// <summary>
    /// Filled by SetTotalHits from the level id; it stays at the 0 set in Start for any id without
    /// a case.
    /// </summary>
    public static int totalHits;

    /// <summary>
    /// Its activeSelf state is the only "already completed" flag. Every completion check tests it
    /// before starting another coroutine.
    /// </summary>
    public GameObject levelComplete;
    /// <summary>
    /// Its activeSelf state guards against starting the failure coroutine again once the failure
    /// panel is showing.
    /// </summary>
    public GameObject levelFail;

    /// <summary>
    /// Copied from the TimeCounter only in the all-targets-hit path of Update. The time-graded
    /// cases of SetStars read it, while the hit-graded levels never use it.
    /// </summary>
    private int timeToCompleteLevel;
    /// <summary>
    /// Only read, never written here. A plain substring test for "0:00" on its text is how Update
    /// detects that the clock has run out.
    /// </summary>
    public Text timeText;
    /// <summary>
    /// Indices 0, 1 and 2 are read every frame, so the array needs at least three elements. The set
    /// of weapons with haveWeapon true picks which ammo test applies.
    /// </summary>
    public WeaponBehavior[] fpsWeapons;

    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene reloads, so without these resets a
        // restarted level would begin with the previous run's counts.
        currentHits = 0;
        totalHits = 0;
        // GetInt returns 0 when LevelId has never been saved. No case matches 0, so totalHits then
        // stays 0.
        SetTotalHits(PlayerPrefs.GetInt("LevelId",0));
    }
	
    // Update is called once per frame
    void Update()
    {
        // Rebuilds the counter label every frame from the two static counts, for example "3/10"
        // after three of ten targets. This object's first child must carry a Text component.
        transform.GetChild(0).GetComponent<Text>().text = currentHits.ToString() + "/" + totalHits.ToString();

        //All targets are hit
        if (!levelComplete.activeSelf && currentHits == totalHits)
        {
            // levelComplete becomes active only two seconds later, so this lookup runs and
            // overwrites the stored time on every frame of that wait. Coroutines waiting on
            // WaitForSeconds resume after Update. SetStars therefore grades with the value read in
            // the same frame the first coroutine finishes, not the value at the moment of the last
            // hit.
            timeToCompleteLevel = GameObject.Find("Time").GetComponent<TimeCounter>().time;
            // A new coroutine starts on every frame until the panel is active. The guard inside
            // WaitForLevelComplete keeps the later ones from acting.
            StartCoroutine(WaitForLevelComplete());
        }

        //Only one gun is remaining
        if (fpsWeapons[0].haveWeapon && !fpsWeapons[1].haveWeapon && !fpsWeapons[2].haveWeapon)
        {
            //Only one gun is remaining and time is out
            if (timeText.text.Contains("0:00") || fpsWeapons[0].bulletsLeft == 0)
            {
                // Level 3 has 10 targets but passes with 7 once the single weapon is empty or the
                // clock reads 0:00. For example, 8 hits at 0:00 completes the level and SetStars
                // later gives two stars, while 6 hits fails it.
                if (PlayerPrefs.GetInt("LevelId", 0) == 3)
                {
                    // Reaching 7 or more counts as a success here even though 10 targets exist.
                    if (currentHits >= 7) //if complete
                    {
                        // Checked on each frame this branch runs, so the success coroutine keeps
                        // starting until the panel is active, as in the all-targets path above.
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 7 && !levelFail.activeSelf) //else fail
                    {
                        // The failure panel appears only after a one-second wait, so a new
                        // coroutine starts on each frame until then. After the first one sets
                        // timeScale to 0, the rest stay paused inside WaitForSeconds while time is
                        // frozen.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Level 6 has 5 targets and passes on 3 or more when the run ends this way.
                // SetStars grades 3, 4 and 5 hits as one, two and three stars.
                if (PlayerPrefs.GetInt("LevelId", 0) == 6)
                {
                    // For example, 4 hits when the ammo runs out reaches success, then two stars.
                    if (currentHits >= 3) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 3 && !levelFail.activeSelf) //else fail
                    {
                        // Below 3 hits with the run over, level 6 ends in failure after one
                        // second.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Levels 11 and 12 share a rule: 6 of their 8 targets pass. Any other level id
                // matches none of these three blocks, so running out of time or ammo neither
                // passes nor fails it here; only hitting every target ends it.
                if (PlayerPrefs.GetInt("LevelId", 0) == 11 || PlayerPrefs.GetInt("LevelId", 0) == 12)
                {
                    // Six or seven hits here lead to a one- or two-star result; all eight would
                    // also trigger the all-targets path.
                    if (currentHits >= 6) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 6 && !levelFail.activeSelf) //else fail
                    {
                        // Fewer than 6 hits when time or ammo is gone fails levels 11 and 12.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

            }
        }

        //Two Gun is Remaining
        else if (fpsWeapons[0].haveWeapon && fpsWeapons[1].haveWeapon && !fpsWeapons[2].haveWeapon)
        {
            //Two Guns are initially remaining and on both time is out
            if (timeText.text.Contains("0:00") || (fpsWeapons[0].bulletsLeft == 0 && fpsWeapons[1].bulletsLeft == 0))
            {
                // Reached when weapons 0 and 1 are owned and both are empty, or the clock reads
                // 0:00. Weapon 2 is not consulted. The thresholds match the single-weapon branch.
                if (PlayerPrefs.GetInt("LevelId", 0) == 3)
                {
                    // Same level 3 pass mark of 7 as with one weapon; only the ammo condition
                    // differs.
                    if (currentHits >= 7) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 7 && !levelFail.activeSelf) //else fail
                    {
                        // Level 3 failure with two weapons, started once per frame until the
                        // failure panel shows.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Level 6 with weapons 0 and 1: 3 hits pass, fewer fail.
                if (PlayerPrefs.GetInt("LevelId", 0) == 6)
                {
                    if (currentHits >= 3) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 3 && !levelFail.activeSelf) //else fail
                    {
                        // Below 3 hits on level 6 once both owned weapons are empty or the clock
                        // shows 0:00.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Levels 11 and 12 with weapons 0 and 1 keep the 6-hit pass mark.
                if (PlayerPrefs.GetInt("LevelId", 0) == 11 || PlayerPrefs.GetInt("LevelId", 0) == 12)
                {
                    if (currentHits >= 6) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 6 && !levelFail.activeSelf) //else fail
                    {
                        // Under 6 hits here fails the level.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

            }
        }
        else if (fpsWeapons[0].haveWeapon && !fpsWeapons[1].haveWeapon && fpsWeapons[2].haveWeapon)
        {
            //Two Guns are initially remaining and on both time is out
            if (timeText.text.Contains("0:00") || (fpsWeapons[0].bulletsLeft == 0 && fpsWeapons[2].bulletsLeft == 0))
            {
                // Covers owning weapons 0 and 2 but not 1. It needs both owned weapons empty, or
                // the clock at 0:00, before applying the same thresholds.
                if (PlayerPrefs.GetInt("LevelId", 0) == 3)
                {
                    // Level 3 still passes at 7 hits with this weapon pair.
                    if (currentHits >= 7) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 7 && !levelFail.activeSelf) //else fail
                    {
                        // Failure start for level 3 with weapons 0 and 2.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Level 6 with weapons 0 and 2: pass mark of 3.
                if (PlayerPrefs.GetInt("LevelId", 0) == 6)
                {
                    if (currentHits >= 3) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 3 && !levelFail.activeSelf) //else fail
                    {
                        // Below 3 hits on level 6 fails once weapons 0 and 2 are both empty.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Levels 11 and 12 with weapons 0 and 2: pass mark of 6.
                if (PlayerPrefs.GetInt("LevelId", 0) == 11 || PlayerPrefs.GetInt("LevelId", 0) == 12)
                {
                    if (currentHits >= 6) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 6 && !levelFail.activeSelf) //else fail
                    {
                        // Fewer than 6 hits here fails the level.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

            }
        }
        else if (fpsWeapons[0].haveWeapon && fpsWeapons[1].haveWeapon && fpsWeapons[2].haveWeapon)
        {
            //Three Guns are initially remaining and on all 3 the time is out
            if (timeText.text.Contains("0:00") || (fpsWeapons[0].bulletsLeft == 0 && fpsWeapons[1].bulletsLeft == 0 && fpsWeapons[2].bulletsLeft == 0))
            {
                // All three weapons are owned, and all three must be empty (or the clock at 0:00)
                // before this runs. Any combination without weapon 0 owned matches no branch, so
                // it never ends the level by ammo or time.
                if (PlayerPrefs.GetInt("LevelId", 0) == 3)
                {
                    // Level 3 with all three weapons: 7 or more hits pass.
                    if (currentHits >= 7) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 7 && !levelFail.activeSelf) //else fail
                    {
                        // Level 3 failure with all three weapons empty or time out.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Level 6 with all three weapons: 3 or more hits pass.
                if (PlayerPrefs.GetInt("LevelId", 0) == 6)
                {
                    if (currentHits >= 3) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 3 && !levelFail.activeSelf) //else fail
                    {
                        // Below 3 hits on level 6 once the clock or all three magazines run out.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

                // Levels 11 and 12 with all three weapons: 6 or more hits pass.
                if (PlayerPrefs.GetInt("LevelId", 0) == 11 || PlayerPrefs.GetInt("LevelId", 0) == 12)
                {
                    if (currentHits >= 6) //if complete
                    {
                        if (!levelComplete.activeSelf)
                        {
                            StartCoroutine(WaitForLevelComplete());
                        }
                    }
                    else if (currentHits < 6 && !levelFail.activeSelf) //else fail
                    {
                        // Fewer than 6 hits fails the level with all three weapons spent.
                        StartCoroutine(WaitForLevelFail());
                    }
                }

            }
        }
    }

    /// <summary>
    /// Maps a level id to its target count. Ids 2, 8, 0 and anything above 15 have no case, so
    /// totalHits keeps the 0 written by Start.
    /// </summary>
    private void SetTotalHits(int levelId)
    {
        switch (levelId)
        {
            // Level 1 ends as soon as a single target is hit.
            case 1: totalHits = 1;
                break;
            // Level 3 sets 10 targets, but Update accepts 7 or more when time or ammo runs out.
            case 3: totalHits = 10;
                break;
            case 4: totalHits = 2;
                break;
            case 5: totalHits = 3;
                break;
            // Level 6 sets 5 targets; the time-or-ammo path passes it at 3.
            case 6: totalHits = 5;
                break;
            case 7: totalHits = 7;
                break;
            case 9: totalHits = 4;
                break;
            case 10: totalHits = 4;
                break;
            // Levels 11 and 12 both set 8 targets; Update passes either at 6 on time or ammo out.
            case 11: totalHits = 8;
                break;
            case 12: totalHits = 8;
                break; 
            case 13: totalHits = 10;
                break;
            case 14: totalHits = 10;
                break;
            case 15: totalHits = 10;
                break;
        }
    }

    /// <summary>
    /// Success is delayed so the last hit plays out before the game freezes. WaitForSeconds counts
    /// scaled time, so the wait itself stops if timeScale is already 0.
    /// </summary>
    private IEnumerator WaitForLevelComplete()
    {
        //hold the coroutine for 2 seconds
        yield return new WaitForSeconds(2);
        // Update starts one of these on each frame of the wait, and the ammo check can start
        // another in the same frame, so only the first to finish shows the panel and scores.
        if (levelComplete.activeSelf)
        {
            yield break;
        }
        // Freezing scaled time pauses gameplay and every coroutine still inside WaitForSeconds.
        // Nothing here sets timeScale back.
        Time.timeScale = 0;
        // The panel is activated before SetStars because GameObject.Find returns only active
        // objects. Anything SetStars looks up beneath the panel is findable only from this point.
        levelComplete.SetActive(true);
        // The level id is read from PlayerPrefs again rather than passed in, so it must still
        // match the id used in Start.
        SetStars(PlayerPrefs.GetInt("LevelId", 0));
    }

    /// <summary>
    /// Unlike the success path, nothing is re-checked after the wait. Each extra coroutine that
    /// finishes just sets the same timeScale and panel state again.
    /// </summary>
    private IEnumerator WaitForLevelFail() 
    {
        //hold the coroutine for 1 second
        yield return new WaitForSeconds(1);
        // Freezes scaled time, which also holds any other coroutine still waiting in
        // WaitForSeconds.
        Time.timeScale = 0;
        // Once active, the levelFail guards in Update stop new failure coroutines from starting.
        levelFail.SetActive(true);
    }

    /// <summary>
    /// Each case picks one of three tiers, n = 1, 2 or 3. It loads the n-star sprite from a
    /// Resources folder and writes n*1000 to the score label. It adds n*1000 to TotalScore and
    /// raises the saved "Level&lt;id&gt;" value to n if it was lower. TotalScore grows on every
    /// completion, replays included, while the per-level value keeps only the best result.
    /// </summary>
    public void SetStars(int levelId)
    {
        // A level id without a case changes nothing, so the panel shows whatever stars and score
        // it already had.
        switch (levelId)
        {
            case 1:
                // Level 1 is graded by timeToCompleteLevel, and lower values earn more stars. 40
                // or more gives one star, 21 to 39 two, 20 or less three; for example, 25 gives
                // two stars. Because the value is an int, the three ranges cover every value.
                if (timeToCompleteLevel >= 40)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    // Reads the saved total with a default of 0, adds this run's points and writes
                    // it back.
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    // The stored rating only rises. A saved 2 stays 2 after a one-star run, while
                    // TotalScore still gains the 1000.
                    if (PlayerPrefs.GetInt("Level1", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level1", 1);
                    }
                }
                else if (timeToCompleteLevel < 40 && timeToCompleteLevel > 20)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    // Raises a saved 0 or 1 to 2 and leaves a saved 3 untouched.
                    if (PlayerPrefs.GetInt("Level1", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level1", 2);
                    }
                }
                else if(timeToCompleteLevel <= 20)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level1", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level1", 3);
                    }
                }
                break;
            // Level 3 is graded by hits, not time: 7 gives one star, 8 two, 9 or 10 three. Fewer
            // than 7 matches no branch, but Update only completes this level at 7 or more.
            case 3:
                 if (currentHits == 7)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level3", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level3", 1);
                    }
                }
                else if (currentHits == 8)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level3", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level3", 2);
                    }
                }
                else if (currentHits >= 9)
                {
                    // Reached with 9 hits on the time-or-ammo path or with all 10 on the
                    // all-targets path.
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level3", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level3", 3);
                    }
                }
                break;
            case 4:
                // Level 4 thresholds are 70 and 50: 70 or more gives one star, 51 to 69 two, 50 or
                // less three. For example, 60 gives two stars.
                if (timeToCompleteLevel >= 70)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level4", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level4", 1);
                    }
                }
                else if (timeToCompleteLevel < 70 && timeToCompleteLevel > 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level4", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level4", 2);
                    }
                }
                else if (timeToCompleteLevel <= 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level4", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level4", 3);
                    }
                }
                break;
            case 5:
                // Level 5 uses the same 70 and 50 bounds as level 4.
                if (timeToCompleteLevel >= 70)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level5", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level5", 1);
                    }
                }
                else if (timeToCompleteLevel < 70 && timeToCompleteLevel > 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level5", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level5", 2);
                    }
                }
                else if (timeToCompleteLevel <= 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level5", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level5", 3);
                    }
                }
                break;
            case 6:
                // Level 6 is graded by hits: exactly 3, 4 or 5. With 5 targets a higher count does
                // not occur here, and fewer than 3 never reaches this method.
                if (currentHits == 3)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level6", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level6", 1);
                    }
                }
                else if (currentHits == 4)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level6", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level6", 2);
                    }
                }
                else if (currentHits == 5)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level6", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level6", 3);
                    }
                }
                break;
            case 7:
                // Level 7 also uses 70 and 50; for example, 50 earns three stars, since the last
                // test is inclusive.
                if (timeToCompleteLevel >= 70)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level7", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level7", 1);
                    }
                }
                else if (timeToCompleteLevel < 70 && timeToCompleteLevel > 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level7", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level7", 2);
                    }
                }
                else if (timeToCompleteLevel <= 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level7", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level7", 3);
                    }
                }
                break;
            case 9:
                // Level 9 thresholds are 60 and 35: 36 to 59 gives two stars, 35 or less three.
                if (timeToCompleteLevel >= 60)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level9", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level9", 1);
                    }
                }
                else if (timeToCompleteLevel < 60 && timeToCompleteLevel > 35)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level9", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level9", 2);
                    }
                }
                else if (timeToCompleteLevel <= 35)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level9", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level9", 3);
                    }
                }
                break;
            case 10:
                // Level 10 thresholds are 80 and 50; for example, 80 gives one star and 79 gives
                // two.
                if (timeToCompleteLevel >= 80)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level10", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level10", 1);
                    }
                }
                else if (timeToCompleteLevel < 80 && timeToCompleteLevel > 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level10", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level10", 2);
                    }
                }
                else if (timeToCompleteLevel <= 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level10", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level10", 3);
                    }
                }
                break;
            case 11:
                // Level 11 is graded by hits out of 8: 6 gives one star, 7 two, 8 three.
                if (currentHits == 6)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level11", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level11", 1);
                    }
                }
                else if (currentHits == 7)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level11", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level11", 2);
                    }
                }
                else if (currentHits == 8)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level11", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level11", 3);
                    }
                }
                break;
            case 12:
                // Level 12 repeats level 11's grading under its own saved key.
                if (currentHits == 6)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level12", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level12", 1);
                    }
                }
                else if (currentHits == 7)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level12", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level12", 2);
                    }
                }
                else if (currentHits == 8)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level12", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level12", 3);
                    }
                }
                break;
            case 13:
                // Level 13 thresholds are 90 and 70: 71 to 89 gives two stars.
                if (timeToCompleteLevel >= 90)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level13", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level13", 1);
                    }
                }
                else if (timeToCompleteLevel < 90 && timeToCompleteLevel > 70)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level13", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level13", 2);
                    }
                }
                else if (timeToCompleteLevel <= 70)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level13", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level13", 3);
                    }
                }
                break;
            case 14:
                // Level 14 has the widest bounds, 130 and 110; for example, 120 gives two stars
                // and 110 gives three.
                if (timeToCompleteLevel >= 130)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level14", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level14", 1);
                    }
                }
                else if (timeToCompleteLevel < 130 && timeToCompleteLevel > 110)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level14", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level14", 2);
                    }
                }
                else if (timeToCompleteLevel <= 110)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level14", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level14", 3);
                    }
                }
                break;
            case 15:
                // Level 15 uses the same 80 and 50 bounds as level 10.
                if (timeToCompleteLevel >= 80)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 1000);
                    if (PlayerPrefs.GetInt("Level15", 0) < 1)
                    {
                        PlayerPrefs.SetInt("Level15", 1);
                    }
                }
                else if (timeToCompleteLevel < 80 && timeToCompleteLevel > 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 2000);
                    if (PlayerPrefs.GetInt("Level15", 0) < 2)
                    {
                        PlayerPrefs.SetInt("Level15", 2);
                    }
                }
                else if (timeToCompleteLevel <= 50)
                {
                    GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
                    GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
                    PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + 3000);
                    if (PlayerPrefs.GetInt("Level15", 0) < 3)
                    {
                        PlayerPrefs.SetInt("Level15", 3);
                    }
                }
                break;
        }

    }
}

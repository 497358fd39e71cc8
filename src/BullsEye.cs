/*
 * Adds hitScore to an on-screen score each time the score popup appears, and ends the round when
 * the timer text contains "0:00" or every owned weapon has no bullets left, passing at 25 points.
 * Reaching 35 as a popup hides completes the level at once. Completion pauses the game, shows the
 * panel and awards stars and saved points through SetStars, while failure pauses and shows the
 * fail panel. The text in scoreBar's first child is the only store of the running score and is
 * read back with int.Parse at every check, so it must always hold an integer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BullsEye : MonoBehaviour
{
	[HideInInspector]
	public int hitScore;

	public GameObject score;

	public GameObject scoreBar;
	private bool scoreActive;

	public GameObject levelComplete;
	public GameObject levelFail;
	public Text timeText;
	/// <summary>
	/// Update reads indices 0 to 2. Each checked combination requires weapon 0 to be owned, so if
	/// it is not, the timer and ammo checks never run.
	/// </summary>
	public WeaponBehavior[] fpsWeapons;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// scoreActive makes each showing of the popup add hitScore only once. It stays true until
		// DisableScore clears it two seconds later.
		if(score.activeSelf==true && scoreActive==false)
		{
			scoreActive=true;
			// For example, "20" with hitScore 5 becomes "25".
			scoreBar.transform.GetChild(0).GetComponent<Text>().text = (int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)+hitScore).ToString();
			StartCoroutine(DisableScore());
		}



		//***************************1 Weapon
		if(fpsWeapons[0].haveWeapon==true && fpsWeapons[1].haveWeapon==false && fpsWeapons[2].haveWeapon==false)
		{
			// With only weapon 0 owned, the round ends on the timer or when its bullets reach
			// zero.
			if(timeText.text.Contains("0:00") || fpsWeapons[0].bulletsLeft==0)
			{
				if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=25)
				{
					if(levelComplete.activeSelf==false)
					{
						StartCoroutine(WaitForLevelComplete());
					}
				}
				else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<25 && levelFail.activeSelf==false)
				{
					// This condition stays true for every frame of the one-second wait, so a new
					// copy starts each frame. Once the first copy sets the time scale to 0, the
					// rest stay suspended, because WaitForSeconds counts scaled time.
					StartCoroutine(WaitForLevelFail());
				}
			}
		}
		//***************************2 Weapon
		else if(fpsWeapons[0].haveWeapon==true && fpsWeapons[1].haveWeapon==true && fpsWeapons[2].haveWeapon==false)
		{
			// Because && binds tighter than ||, this reads as timer at "0:00" or both owned
			// weapons empty. With bullets 0 and 3, the round continues.
			if(timeText.text.Contains("0:00") || fpsWeapons[0].bulletsLeft==0 && fpsWeapons[1].bulletsLeft==0)
			{
				if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=25)
				{
					if(levelComplete.activeSelf==false)
					{
						StartCoroutine(WaitForLevelComplete());
					}
				}
				else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<25 && levelFail.activeSelf==false)
				{
					StartCoroutine(WaitForLevelFail());
				}
			}
		}
		//***************************3 Weapon
		else if(fpsWeapons[0].haveWeapon==true && fpsWeapons[1].haveWeapon==false && fpsWeapons[2].haveWeapon==true)
		{
			// Weapons 0 and 2 are owned here, so weapon 1's bullets are ignored.
			if(timeText.text.Contains("0:00") || fpsWeapons[0].bulletsLeft==0 && fpsWeapons[2].bulletsLeft==0)
			{
				if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=25)
				{
					if(levelComplete.activeSelf==false)
					{
						StartCoroutine(WaitForLevelComplete());
					}
				}
				else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<25 && levelFail.activeSelf==false)
				{
					StartCoroutine(WaitForLevelFail());
				}
			}
		}
		//***************************4 Weapon
		else if(fpsWeapons[0].haveWeapon==true && fpsWeapons[1].haveWeapon==true && fpsWeapons[2].haveWeapon==true)
		{
			// All three weapons must be empty unless the timer has run out.
			if(timeText.text.Contains("0:00") || fpsWeapons[0].bulletsLeft==0 && fpsWeapons[1].bulletsLeft==0 && fpsWeapons[2].bulletsLeft==0)
			{
				if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=25)
				{
					if(levelComplete.activeSelf==false)
					{
						StartCoroutine(WaitForLevelComplete());
					}
				}
				else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<25 && levelFail.activeSelf==false)
				{
					StartCoroutine(WaitForLevelFail());
				}
			}
		}
	}

	IEnumerator DisableScore()
	{
		yield return new WaitForSeconds(2f);
		// Restores the popup to unit scale before hiding it, so its next showing starts at normal
		// size.
		score.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
		score.SetActive(false);
		scoreActive=false;
		// A score of 35 or more completes the level here regardless of time or ammo. For example,
		// going from 30 to 36 completes it two seconds after the hit.
		if(levelComplete.activeSelf==false && int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=35)
		{
			Time.timeScale=0;
			levelComplete.SetActive(true);
			SetStars(PlayerPrefs.GetInt("LevelId",0));
		}
	}
	IEnumerator WaitForLevelComplete()
	{
		yield return new WaitForSeconds(2f);
		// Update starts one of these on each frame of the wait, and DisableScore can complete the
		// level in the same frame, so only the first to finish shows the panel and scores.
		if(levelComplete.activeSelf==true)
		{
			yield break;
		}
		Time.timeScale=0;
		levelComplete.SetActive(true);
		SetStars(PlayerPrefs.GetInt("LevelId", 0));
	}
	IEnumerator WaitForLevelFail()
	{
		// Failure waits one second, half as long as completion.
		yield return new WaitForSeconds(1f);
		Time.timeScale=0;
		levelFail.SetActive(true);
	}
	/// <summary>
	/// Only level ids 2 and 8 are handled; any other id leaves the stars, score text and prefs
	/// untouched. The bands are up to 25 for one star and 1000 points, 26 to 34 for two stars and
	/// 2000, and 35 or more for three stars and 3000. For example, a score of 30 gives two stars
	/// and adds 2000 to TotalScore.
	/// </summary>
	void SetStars(int levelId)
	{
		switch(levelId)
		{
		case 2:
			if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<=25)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
				// TotalScore grows on every completion, including replays.
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+1000);
				// The stored star count for the level only rises, so replaying for fewer stars
				// keeps the best result. GetInt without a default returns 0 for a missing key.
				if(PlayerPrefs.GetInt("Level2")<1)
				{
					PlayerPrefs.SetInt ("Level2", 1);
				}
			}
			else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>25 && int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<35)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+2000);
				if(PlayerPrefs.GetInt("Level2")<2)
				{
					PlayerPrefs.SetInt ("Level2", 2);
				}
			}
			else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=35)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+3000);
				if(PlayerPrefs.GetInt("Level2")<3)
				{
					PlayerPrefs.SetInt ("Level2", 3);
				}
			}
			break;
		case 8:
			if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<=25)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/OneStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "1000";
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+1000);
				if(PlayerPrefs.GetInt("Level8")<1)
				{
					PlayerPrefs.SetInt ("Level8", 1);
				}
			}
			else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>25 && int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)<35)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/TwoStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "2000";
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+2000);
				if(PlayerPrefs.GetInt ("Level8")<2)
				{
					PlayerPrefs.SetInt ("Level8", 2);
				}
			}
			else if(int.Parse(scoreBar.transform.GetChild(0).GetComponent<Text>().text)>=35)
			{
				GameObject.Find("Stars").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThreeStar");
				GameObject.Find("LevelScore").transform.GetChild(0).GetComponent<Text>().text = "3000";
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore", 0)+3000);
				if(PlayerPrefs.GetInt ("Level8")<3)
				{
					PlayerPrefs.SetInt ("Level8", 3);
				}
			}
			break;
		}
	}
}

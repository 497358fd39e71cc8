using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the displayed "m:ss" time down once a second, and counts elapsed seconds in time.
/// </summary>
public class TimeCounter : MonoBehaviour {

	//Level time handle
	private Text timeText;

	//Splitting counter for correct display time format and for rangeline game completing
	//which depends on time count
	private string minutesString;
	private string secondsString;
	[HideInInspector]
	public int time ;

	//Current level player is on
	private int levelId;

	//Handle for level fail menu
	public GameObject levelFail;

	void OnEnable () {
		//Start the countdown and the level time counter
		InvokeRepeating ("Counter", 1, 1);
		InvokeRepeating ("TimeToCompleteLevel", 1, 1);
	}

	void OnDisable () {
		CancelInvoke ("Counter");
		CancelInvoke ("TimeToCompleteLevel");
	}

	void Start () {
		levelId = PlayerPrefs.GetInt ("LevelId", 0);
		timeText = transform.GetChild (0).GetComponent<Text> ();

		// The starting text must hold exactly one ':'. For example, "3:00" splits into "3" and
		// "00".
		SetLevelTime (PlayerPrefs.GetInt ("LevelId"));

		//Splits counter start text into minutes and seconds string for time split countdown
		string[] _time = timeText.text.Split (':');
		minutesString = _time [0];
		secondsString = _time [1];
	}

	//Counter method until zero, removing time remaining in text display
	void Counter () {
		if (!timeText.text.Contains ("0:00")) {
			MinutesSeconds (minutesString, secondsString);

		} else if (timeText.text.Contains ("0:00")) {
			CancelInvoke ("Counter");
			// The fail menu is skipped on levels 2, 3, 6, 8, 11 and 12. The activeSelf check keeps
			// it from reopening.
			if (levelId != 2 && levelId != 3 && levelId != 6 && levelId != 8 &&
				levelId != 11 && levelId != 12 && !levelFail.activeSelf) {
				Time.timeScale = 0f;
				levelFail.SetActive (true);
			}
		}
	}

	//Minute back iteration calculation
	void MinutesSeconds (string minutes, string seconds) {
		// "3:00" rolls over to "2:59"; otherwise only the seconds drop, e.g. "2:10" becomes
		// "2:09".
		if (seconds.Contains ("00")) {
			seconds = "59";
			minutes = (int.Parse(minutes) - 1).ToString ();

			minutesString = minutes;
			secondsString = seconds;

		} else {
			secondsString = (int.Parse(seconds) - 1).ToString ();
		}

		// int.Parse drops the leading zero, so 9 is padded back to "09".
		if (secondsString.Length == 1) {
			secondsString = "0" + secondsString;
		}

		timeText.text = minutesString + ":" + secondsString;
	}

	//Set's timer to correct level counter
	void SetLevelTime (int levelId) {
		// Every level gets 3:00 except 15, which gets 1:30. Other ids keep whatever text the scene
		// already has.
		switch (levelId) {
		case 1:
			timeText.text = "3:00";
			break;

		case 2:
			timeText.text = "3:00";
			break;

		case 3:
			timeText.text = "3:00";
			break;

		case 4:
			timeText.text = "3:00";
			break;

		case 5:
			timeText.text = "3:00";
			break;

		case 6:
			timeText.text = "3:00";
			break;

		case 7:
			timeText.text = "3:00";
			break;

		case 8:
			timeText.text = "3:00";
			break;

		case 9:
			timeText.text = "3:00";
			break;

		case 10:
			timeText.text = "3:00";
			break;

		case 11:
			timeText.text = "3:00";
			break;

		case 12:
			timeText.text = "3:00";
			break;

		case 13:
			timeText.text = "3:00";
			break;

		case 14:
			timeText.text = "3:00";
			break;

		case 15:
			timeText.text = "1:30";
			break;
		}
	}

	//Time to complete level incrementer
	void TimeToCompleteLevel () {
		time = time + 1;
	}
}

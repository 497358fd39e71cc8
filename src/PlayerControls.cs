using UnityEngine;

/// <summary>
/// Sets up first- or third-person controls for the current level and holds the input flags written
/// by the UI buttons.
/// </summary>
public class PlayerControls : MonoBehaviour {

	//Player movement variables
	[HideInInspector]
	public bool moveForward;
	[HideInInspector]
	public bool moveBackward;
	[HideInInspector]
	public bool moveRight;
	[HideInInspector]
	public bool moveLeft;
	//Fire variable
	[HideInInspector]
	public bool doFire;
	//Change gun variable
	[HideInInspector]
	public float changeGun;

	//Variables for first/third person UI, adjusted by target
	public GameObject firstPersonCanvas;
	public GameObject changeGunButton;
	//Array for player's firstperson components
	public GameObject[] firstPerson;
	public GameObject thirdPersonCanvas;
	//Array for player's thridperson components
	public GameObject[] thirdPerson;
	//Health bar, enabled in first person levels that have it
	public GameObject healthBar;

	void Awake () {
	}

	void Start () {
		//First person canvas found in prefab dynamically
		firstPerson [6] = GameObject.Find ("Crosshair(Clone)");
		firstPerson [6].GetComponent<GUITexture> ().color = new Color (0f, 1f, 0f, 1f);

		//Check for first or third person levels and enable components dependent on target
		int levelId = PlayerPrefs.GetInt ("LevelId", 0);
		// The riding levels 1, 9, 13 and 14 are third person; 2-8, 10-12 and 15 are first person.
		// Any other id, including the default 0, enables neither set.
		if (levelId == 1 || levelId == 9 || levelId == 13 || levelId == 14) {
			EnableThirdPerson ();

		} else if (levelId == 2 || levelId == 3 || levelId == 4 || levelId == 5 || levelId == 6 || levelId == 7 ||
		    levelId == 8 || levelId == 10 || levelId == 11 || levelId == 12 || levelId == 15) {
			EnableFirstPerson ();
		}

		//On train level, set player to parent of train object
		if (levelId == 15) {
			// Parenting firstPerson[2] to the train makes it ride along on level 15.
			firstPerson[2].transform.parent = GameObject.Find ("Train").transform;
		}
	}

	void Update () {
		// Movement audio on thirdPerson[1] plays while the Animator Speed is above 0.1. Pause
		// rather than Stop lets the clip resume where it left off.
		if (thirdPerson [1].GetComponent<Animator>().GetFloat ("Speed") > 0.1f) {
			if (!thirdPerson [1].GetComponent<AudioSource> ().isPlaying) {
				thirdPerson [1].GetComponent<AudioSource> ().Play ();
			}

		} else if (thirdPerson [1].GetComponent<AudioSource> ().isPlaying) {
			thirdPerson [1].GetComponent<AudioSource> ().Pause ();
		}

		// Same as above for thirdPerson[2], using a 0.5 threshold on Forward.
		if (thirdPerson [2].GetComponent<Animator>().GetFloat ("Forward") > 0.5f) {
			if (!thirdPerson [2].GetComponent<AudioSource> ().isPlaying) {
				thirdPerson [2].GetComponent<AudioSource> ().Play ();
			}

		} else if (thirdPerson [2].GetComponent<AudioSource> ().isPlaying) {
			thirdPerson [2].GetComponent<AudioSource> ().Pause ();
		}
	}

	//Enable components dependent on target
	public void EnableFirstPerson () {
		//Enable health bar if level has it
		int levelId = PlayerPrefs.GetInt ("LevelId", 0);
		// The health bar is left untouched on levels 2, 3, 6, 8, 11 and 12.
		if (levelId != 2 && levelId != 3 && levelId != 6 && levelId != 8 &&
		    levelId != 11 && levelId != 12) {

			healthBar.SetActive (true);
		}
		//Enable change gun button if all weapons unlocked
		if (PlayerPrefs.GetInt ("UnlockPistol", 0) == 1 
		    && PlayerPrefs.GetInt ("UnlockShotGun", 0) == 1 && PlayerPrefs.GetInt ("UnlockRifle", 0) == 1) {

			changeGunButton.SetActive (true);
		}

		firstPersonCanvas.SetActive (true);
		//Earlier array elements not UI items
		for (int i = 0; i < firstPerson.Length; ++i) {
			// Slots 0-5 toggle as whole objects, slot 6 only by its GUITexture, and any slot past
			// 6 is skipped.
			if (i < 6) {
				firstPerson[i].SetActive(true);

			} else if (i == 6) {
				firstPerson[i].GetComponent<GUITexture>().enabled = true;
			}
		}

		thirdPersonCanvas.SetActive (false);
		foreach (GameObject obj in thirdPerson) {
			obj.SetActive (false);
		}

		//If on moving levels, disable joystick
		if (levelId == 2 || levelId == 3 || levelId == 6 || levelId == 8 || levelId == 11 ||
			levelId == 12 || levelId == 15) {
			// This relies on canvas hierarchy order: children 2 and 3 of canvas child 1 are the
			// joystick parts.
			firstPersonCanvas.transform.GetChild (1).GetChild (2).gameObject.SetActive (false);
			firstPersonCanvas.transform.GetChild (1).GetChild (3).gameObject.SetActive (false);
		}
	}

	public void EnableThirdPerson () {
		firstPersonCanvas.SetActive (false);
		//Earlier array elements not UI items
		for (int i = 0; i < firstPerson.Length; ++i) {
			if (i < 6) {
				firstPerson [i].SetActive (false);

			} else if (i == 6) {
				firstPerson [i].GetComponent<GUITexture> ().enabled = false;
			}
		}

		thirdPersonCanvas.SetActive (true);
		foreach (GameObject obj in thirdPerson) {
			obj.SetActive (true);
		}
	}

	//Calls the CnControls Asset input functions due to virtual joysticks
	public float JoystickHorizontal () {
		return CnControls.CnInputManager.GetAxis ("Horizontal");
	}
	public float JoystickVertical () {
		return CnControls.CnInputManager.GetAxis ("Vertical");
	}

	//Input functions
	public void MoveForward (bool val) {
		this.moveForward = val;
	}

	public void MoveBackward (bool val) {
		this.moveBackward = val;
	}

	public void MoveRight (bool val) {
		this.moveRight = val;
	}

	public void MoveLeft (bool val) {
		this.moveLeft = val;
	}

	public void DoFire (bool val) {
		this.doFire = val;
	}

	public void ChangeGun (float val) {
		this.changeGun = val;
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Weapon selection screen: shows lock state, handles point and in-app unlocks, and stores the
/// chosen weapon in WeaponId.
/// </summary>
public class WeaponSelection : MonoBehaviour {
	//Loading screen handle
	public GameObject loading;

	//Popups for unlocking items and checking if player has enough points to unlock
	public GameObject unlockItem;
	public GameObject enoughPoints;

	//Total points handle to check
	public Text score;

	//Indicates the locked item the unlock popup was opened for
	private string itemToUnlock;

	//Handle to purchase handler which purchases iab types
	public PurchaseHandler purchaseHandler;

	void Awake () {
		//Send page view analytics log and show banner ad
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.WeaponSelection);
		// A RemoveAds value of 1 suppresses the banner. A missing key reads as 0, so the banner
		// shows.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			MoPubAds.showBanner();
		}
	}

	void Start () {
		score.text = PlayerPrefs.GetInt ("TotalScore", 0).ToString ();

		//Set default weapon as pistol on start
		if (PlayerPrefs.GetInt ("UnlockPistol") == 0) {
			PlayerPrefs.SetInt ("UnlockPistol", 1);
		}

		// WeaponId is 1 for pistol, 2 for shotgun and 3 for rifle; 0 means nothing has been chosen
		// yet.
		if (PlayerPrefs.GetInt ("WeaponId", 0) == 0) {
			PlayerPrefs.SetInt ("WeaponId", 1);
		}

		// SetDefaultWeapon then overwrites WeaponId with the highest unlocked weapon.
		SetDefaultWeapon ();
	}

	void Update () {
		//If all weapons unlocked, disable weapon unlock button
		if (PlayerPrefs.GetInt ("UnlockPistol") == 1 && PlayerPrefs.GetInt ("UnlockShotGun") == 1
			&& PlayerPrefs.GetInt ("UnlockRifle") == 1 && GameObject.Find ("UnlockWeapons")) {
			GameObject.Find ("UnlockWeapons").SetActive (false);
			SetDefaultWeapon ();
		}

		//If all characters unlocked, disable unlock all button
		if (PlayerPrefs.GetInt ("UnlockCharacter1", 0) == 1 && PlayerPrefs.GetInt ("UnlockCharacter2") == 1 &&
			PlayerPrefs.GetInt ("UnlockCharacter3") == 1 && PlayerPrefs.GetInt ("UnlockPistol") == 1 &&
			PlayerPrefs.GetInt ("UnlockShotGun") == 1 && PlayerPrefs.GetInt ("UnlockRifle") == 1 &&
			PlayerPrefs.GetInt ("RemoveAds") == 1 && GameObject.Find ("UnlockAll")) {
			GameObject.Find ("UnlockAll").SetActive (false);
			SetDefaultWeapon ();
		}
	}

	//Change weapon unlock images for all weapon types as well as set the weapon the user has selected
	public void SetDefaultWeapon () {
		// The checks run in order, so the last unlocked weapon wins. With all three unlocked,
		// WeaponId ends at 3 and only the rifle shows its "2" (selected) sprite.
		if (PlayerPrefs.GetInt ("UnlockPistol") == 1) {
			// Child 0 is the lock overlay. The shotgun and rifle also hide child 1.
			GameObject.Find ("Pistol").transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol2");

			PlayerPrefs.SetInt ("WeaponId", 1);
		}

		if (PlayerPrefs.GetInt ("UnlockShotGun") == 1) {
			GameObject.Find ("ShotGun").transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find ("ShotGun").transform.GetChild (1).gameObject.SetActive (false);
			GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol1");
			GameObject.Find ("ShotGun").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/ShotGun2");

			PlayerPrefs.SetInt ("WeaponId", 2);
		}

		if (PlayerPrefs.GetInt ("UnlockRifle") == 1) {
			GameObject.Find ("Rifle").transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find ("Rifle").transform.GetChild (1).gameObject.SetActive (false);
			GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol1");
			GameObject.Find ("ShotGun").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/ShotGun1");
			GameObject.Find ("Rifle").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Rifle2");

			PlayerPrefs.SetInt ("WeaponId", 3);
		}
	}

	//If item's lock has been triggered run an unlock cost popup or set as active weapon and reset ui elements
	public void OnItem (GameObject item) {
		// An active child 0 marks the item as locked. A locked shotgun or rifle opens the unlock
		// popup; anything else is ignored.
		if (item.transform.GetChild(0).gameObject.activeSelf) {
			if (item.name.Contains("ShotGun")) {
				unlockItem.SetActive (true);
				SetItemToUnlock (item.name);

			} else if (item.name.Contains("Rifle")) {
				unlockItem.SetActive (true);
				SetItemToUnlock (item.name);

			} else { return; }

		} else {
			// Tapping an unlocked weapon selects it and sets the "2" sprite on it and the "1"
			// sprite on the others.
			if (item.name.Contains("Pistol")) {
				PlayerPrefs.SetInt ("WeaponId", 1);
				GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol2");
				GameObject.Find ("ShotGun").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/ShotGun1");
				GameObject.Find ("Rifle").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Rifle1");

			} else if (item.name.Contains("ShotGun")) {
				PlayerPrefs.SetInt ("WeaponId", 2);
				GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol1");
				GameObject.Find ("ShotGun").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/ShotGun2");
				GameObject.Find ("Rifle").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Rifle1");

			} else if (item.name.Contains("Rifle")) {
				PlayerPrefs.SetInt ("WeaponId", 3);
				GameObject.Find ("Pistol").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Pistol1");
				GameObject.Find ("ShotGun").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/ShotGun1");
				GameObject.Find ("Rifle").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/WeaponSelection/Rifle2");
			}
		}
	}

	//Buy unlock item page via back arrow button
	public void OnBackArrow (GameObject backArrow) {
		// The popup is the back arrow's parent, so hiding the parent closes it.
		backArrow.transform.parent.gameObject.SetActive (false);
		itemToUnlock = null;
	}

	//Unlock items via yes button
	public void OnYes () {
		// Unlocks the weapon the popup was opened for: the shotgun costs 24000 points and the rifle
		// 33000. With fewer points, the enoughPoints popup shows and nothing is spent.
		if (itemToUnlock.Contains ("ShotGun")) {
			if (PlayerPrefs.GetInt ("TotalScore", 0) >= 24000) {
				PlayerPrefs.SetInt ("UnlockShotGun", 1);

				//Set shotgun as new unlocked weapon, take its points and close popup
				SetDefaultWeapon ();
				unlockItem.SetActive (false);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore", 0) - 24000);
				score.text = PlayerPrefs.GetInt ("TotalScore", 0).ToString ();
			} else {
				enoughPoints.SetActive (true);
			}

		} else if (itemToUnlock.Contains ("Rifle")) {
			if (PlayerPrefs.GetInt ("TotalScore", 0) >= 33000) {
				PlayerPrefs.SetInt ("UnlockRifle", 1);

				//Set rifle as new unlocked weapon, take its points and close popup
				SetDefaultWeapon ();
				unlockItem.SetActive (false);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore", 0) - 33000);
				score.text = PlayerPrefs.GetInt ("TotalScore", 0).ToString ();
			} else {
				enoughPoints.SetActive (true);
			}
		}
	}

	//Unlock weapon iap button
	public void UnlockWeapons () {
		SetDefaultWeapon ();
	}

	//Unlock all iap button
	public void UnlockAll () {
		SetDefaultWeapon ();
	}

	//Buy unlock item in app purchase route, execute corresping iab type, from name
	public void OnBuy (string name) {
		// The second check is a separate if, so a name containing both ids starts both purchases.
		if (name.Contains("inapp_unlockweapons")) {
			purchaseHandler.Purchase ("inapp_unlockweapons");

		} if (name.Contains ("inapp_unlockall")) {
			purchaseHandler.Purchase ("inapp_unlockall");
		}
	}

	//Select button event, show loading screen, go to main menu
	public void OnSelect () {
		loading.SetActive (true);
		// Scene indices follow build settings order, so reordering scenes changes where these go.
		SceneManager.LoadScene(4);
	}

	//Back button event, return to character select menu
	public void OnBack () {
		SceneManager.LoadScene(2);
	}

	//Set item to unlock
	void SetItemToUnlock (string itemName) {
		itemToUnlock = itemName;
	}
}

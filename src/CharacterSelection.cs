/*
 * Drives the character selection screen, keeping the highlighted card and the saved CharacterId in
 * PlayerPrefs in step with which characters are unlocked. A first run unlocks character 1, and
 * SetDefaultCharacter then selects the highest unlocked character. Update hides the purchase
 * buttons once everything they sell is owned. Tapping a card highlights it but saves its id only
 * if it is unlocked, and buy buttons hand product ids to purchaseHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelection : MonoBehaviour
{
	public PurchaseHandler purchaseHandler;

	void Awake ()
	{
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.VIEW_CharatcerSelect);

		// The banner shows only while RemoveAds is still 0.
		if(PlayerPrefs.GetInt("RemoveAds", 0)==0){
			MoPubAds.showBanner();
		}
	}

	void Start()
	{
		// Character 1 is always unlocked, and CharacterId falls back to 1 when unset.
		if(PlayerPrefs.GetInt("UnlockCharacter1", 0)==0)
		{
			PlayerPrefs.SetInt("UnlockCharacter1", 1);
		}
		if(PlayerPrefs.GetInt("CharacterId", 0)==0)
		{
			PlayerPrefs.SetInt("CharacterId", 1);
		}
		SetDefaultCharacter();
	}

	void Update()
	{
		// GameObject.Find returns only active objects, so once the button is hidden this block
		// stops running and the refresh happens only once.
		if(PlayerPrefs.GetInt("UnlockCharacter1", 0)==1 && PlayerPrefs.GetInt("UnlockCharacter2", 0)==1 && PlayerPrefs.GetInt("UnlockCharacter3", 0)==1)
		{
			if(GameObject.Find("UnlockCharacters"))
			{
				GameObject.Find("UnlockCharacters").SetActive(false);
				SetDefaultCharacter();
			}
		}
		// UnlockAll is hidden only when all three characters, all three weapons and ad removal are
		// owned.
		if(PlayerPrefs.GetInt("UnlockCharacter1", 0)==1 && PlayerPrefs.GetInt("UnlockCharacter2", 0)==1 && PlayerPrefs.GetInt("UnlockCharacter3", 0)==1 && 
		   PlayerPrefs.GetInt("UnlockPistol",0)==1 && PlayerPrefs.GetInt("UnlockShotGun",0)==1 && PlayerPrefs.GetInt("UnlockRifle",0)==1 && PlayerPrefs.GetInt("RemoveAds", 0)==1)
		{
			if(GameObject.Find("UnlockAll"))
			{
				GameObject.Find("UnlockAll").SetActive(false);
				SetDefaultCharacter();
			}
		}
	}

	/// <summary>
	/// Unlocks are checked in order 1, 2, 3. Each later one switches the earlier highlight back to
	/// its "_1" sprite and overwrites CharacterId, so the highest unlocked character ends up
	/// selected. For example, with 1 and 2 unlocked, CharacterId becomes 2 and Character2 shows
	/// "_2". Each unlocked card's first child is also hidden.
	/// </summary>
	public void SetDefaultCharacter()
	{
		if(PlayerPrefs.GetInt("UnlockCharacter1", 0)==1)
		{
			GameObject.Find("Character1").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_2");
			PlayerPrefs.SetInt("CharacterId", 1);
		}
		if(PlayerPrefs.GetInt("UnlockCharacter2", 0)==1)
		{
			GameObject.Find("Character2").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_1");
			GameObject.Find("Character2").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character2_2");
			PlayerPrefs.SetInt("CharacterId", 2);
		}
		if(PlayerPrefs.GetInt("UnlockCharacter3", 0)==1)
		{
			GameObject.Find("Character3").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_1");
			GameObject.Find("Character2").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character2_1");
			GameObject.Find("Character3").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character3_2");
			PlayerPrefs.SetInt("CharacterId", 3);
		}
	}

	/// <summary>
	/// The highlight follows any tapped card, even a locked one, while CharacterId changes only for
	/// unlocked ones, so the two can differ.
	/// </summary>
	public void OnCharacter(GameObject character)
	{
		if(character.name.Contains("Character1"))
		{
			if(PlayerPrefs.GetInt("UnlockCharacter1", 0)==1)
			{
				PlayerPrefs.SetInt("CharacterId", 1);

			}
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_2");
			GameObject.Find("Character2").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character2_1");
			GameObject.Find("Character3").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character3_1");
		}
		else if(character.name.Contains("Character2"))
		{
			if(PlayerPrefs.GetInt("UnlockCharacter2", 0)==1)
			{
				PlayerPrefs.SetInt("CharacterId", 2);
			}
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_1");
			GameObject.Find("Character2").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character2_2");
			GameObject.Find("Character3").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character3_1");
		}
		else if(character.name.Contains("Character3"))
		{
			if(PlayerPrefs.GetInt("UnlockCharacter3", 0)==1)
			{
				PlayerPrefs.SetInt("CharacterId", 3);
			}
			GameObject.Find("Character1").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character1_1");
			GameObject.Find("Character2").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character2_1");
			GameObject.Find("Character3").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/CharacterSelection/Character3_2");
		}
	}

	/// <summary>
	/// Only refreshes the display. Unlocking happens outside this class.
	/// </summary>
	public void UnlockCharacters()
	{
		SetDefaultCharacter();
	}

	public void UnlockAll()
	{
		SetDefaultCharacter();
	}

	public void OnBuy(string name)
	{
		// The two checks are independent, so a name containing both ids starts both purchases.
		if(name.Contains("inapp_unlockcharacters"))
		{
			purchaseHandler.Purchase("inapp_unlockcharacters");
		}		
		if(name.Contains("inapp_unlockall"))
		{
			purchaseHandler.Purchase("inapp_unlockall");
		}
	}

	public void OnSelect()
	{
		// Loads the scene at build index 2; OnBack returns to index 0.
		SceneManager.LoadScene(2);
	}
	public void OnBack()
	{
		SceneManager.LoadScene(0);
	}
}

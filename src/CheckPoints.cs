/*
 * Moves the player to the checkpoint of the saved level and turns it to face the first child of
 * that level's entry under levelObjects. LevelId is 1-based, so level n uses child n-1 in both
 * lists.
 */
using UnityEngine;
using System.Collections;

public class CheckPoints : MonoBehaviour {
	private int levelId;
	public GameObject fpsPlayer;
	public GameObject levelObjects;

	void Awake()
	{
		levelId = PlayerPrefs.GetInt("LevelId", 0);
	}
	// Use this for initialization
	void Start () {
		EnableCheckPoint(levelId);
	}

	void EnableCheckPoint(int levelId)
	{
		this.transform.GetChild(levelId - 1).gameObject.SetActive(true);
		// With exactly three children, the checkpoint itself is the spawn point. Otherwise its
		// fourth child is, and outside the listed levels the checkpoint is hidden again after half
		// a second.
		if(this.transform.GetChild(levelId - 1).childCount==3)
		{
			SwitchFirstPersonLocation(this.transform.GetChild(levelId - 1));
		}
		else
		{
			SwitchFirstPersonLocation(this.transform.GetChild(levelId - 1).GetChild(3));
			if(levelId!=3 && levelId!=6 && levelId!=9 && levelId!=11 && levelId!=12 && levelId!=13 && levelId!=14)
			{
				StartCoroutine(DisableCheckPoint(0.5f));
			}
		}
	}

	void SwitchFirstPersonLocation(Transform location)
	{
		fpsPlayer.transform.position = location.position;
		// Reads LevelId from PlayerPrefs again rather than the cached field.
		Transform target = levelObjects.transform.GetChild(PlayerPrefs.GetInt("LevelId",0) - 1).GetChild(0);
		fpsPlayer.transform.LookAt(target.position);
	}

	IEnumerator DisableCheckPoint(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.transform.GetChild(levelId - 1).gameObject.SetActive(false);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Shrinks child 0's x scale by one step per hit and opens the fail menu once hits reach zero.
/// </summary>
public class PlayerHealth : MonoBehaviour {

	//Handle for level fail menu
	public GameObject levelFail;

	//Number of hits player can sustain (can be changed based on shield power up)
	[HideInInspector]
	public int hits = 10;

	private float value = 1;
	private float scale = 1;

	void Start () {
		// This is one hit's share of a full bar. With hits = 10 it is 0.1, so ten hits take the
		// scale from 1 to 0.
		value = value / hits;
		scale = this.transform.GetChild (0).localScale.x;
	}

	public void DecreaseHealth () {
		hits--;
		this.transform.GetChild (0).localScale = new Vector3 (scale - value, 1f, 1f);
		scale = this.transform.GetChild (0).localScale.x;

		//If zero hits, wait a sec, then pop level fail menu
		if (!levelFail.activeSelf && hits == 0) {
			StartCoroutine(WaitForLevelFail());
		}
	}

	IEnumerator WaitForLevelFail () {
		yield return new WaitForSeconds (0.5f);
		Time.timeScale = 0f;
		levelFail.SetActive (true);
	}
}

using UnityEngine;
using System.Collections;
 
/// <summary>
/// Activates each child target in turn on a random path. After the last one it decides whether the
/// level is complete or failed.
/// </summary>
public class Skeeting : MonoBehaviour {

	//Current target currently active
	private GameObject currentObject;
	//Path each target can move on
	private PathManager pathContainer;
	private bool isPathComplete;

	//Handle for completed level menu
	public GameObject levelComplete;
	//Handle for fail level menu
	public GameObject levelFail;
	//Handle for hits script
	public Hits hitsScript;
	//Script to skeet targets one after another
	void Start ()
	{
		StartCoroutine (SelectObject());
	}
	
	IEnumerator SelectObject ()
	{
		//Iterate through the children alloted by the game inspector
		int i = 0;
		while (i < transform.childCount) {
			//Get current active child
			currentObject = transform.GetChild (i).gameObject;
			currentObject.SetActive (true);

			//Private methods help pick next target in line
			SelectPath ();
			AssignPath ();
			StartMoving ();
			// Each target is live for 7 seconds, so a level with 5 children runs for 35 seconds.
			yield return new WaitForSeconds (7);

			currentObject.SetActive (false);
			//On last target, check the hit count, else fail level
			//To check for level complete or fail, which level uses, depends
			if (i == transform.childCount - 1) {
				if (PlayerPrefs.GetInt ("LevelId", 0) == 6) {
					if (Hits.currentHits >= 3) {
						StartCoroutine (WaitForLevelComplete ());
					} else {
						StartCoroutine (WaitForLevelFail ());
					}

				} else if (PlayerPrefs.GetInt ("LevelId", 0) == 11) {
					if (Hits.currentHits >= 6) {
						StartCoroutine (WaitForLevelComplete ());
					} else {
						StartCoroutine (WaitForLevelFail ());
					}

				} else {
					StartCoroutine (WaitForLevelFail ());
				}
			}

			//Iterate
			++i;
		}
	}
	//Get path for next target
	void SelectPath () {
		// The integer Range excludes its max, so this picks one of the first six children (0-5).
		// That many children must exist.
		pathContainer = GameObject.Find ("Waypoint Manager").transform.GetChild (Random.Range (0, 6)).gameObject.GetComponent<PathManager> ();
	}
	//Send path to next active target
	void AssignPath () {
		currentObject.GetComponent<hoMove> ().pathContainer = pathContainer;
	}
	//Indicate target to move on its paths
	void StartMoving () {
		currentObject.GetComponent<hoMove> ().StartMove ();
	}

	//If level is complete, wait a second before popping the level complete menu
	IEnumerator WaitForLevelComplete () {
		yield return new WaitForSeconds (1f);
		// Hits may have completed the level in this same frame, and it scores only once.
		if (levelComplete.activeSelf) {
			yield break;
		}
		// WaitForSeconds runs on scaled time, so timeScale is zeroed only after the wait; zeroing
		// it first would stall the coroutine.
		Time.timeScale = 0f;

		levelComplete.SetActive (true);

		hitsScript.SetStars (PlayerPrefs.GetInt ("LevelId", 0));
	}

	//If level is failed, wait a second before popping the level fail menu
	IEnumerator WaitForLevelFail () {
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;

		levelFail.SetActive (true);
	}
}

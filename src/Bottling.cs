/*
 * Activates each child of this object in turn, sends it along a randomly chosen waypoint path for
 * four seconds, then hides it. After the last child, the shared hit count decides whether the
 * complete or the fail panel appears, and both end coroutines pause the game by setting the time
 * scale to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bottling : MonoBehaviour
{
	private GameObject currentObject;
	private PathManager pathContainer;
	private bool isPathComplete;
	public GameObject levelComplete;
	public GameObject levelFail;
	public Hits hitsScript;
	// Use this for initialization
	void Start ()
	{ 
	StartCoroutine(SelectObject());
	}
	IEnumerator SelectObject()
	{
		for(int i=0; i<this.transform.childCount; i++)
		{
			currentObject = this.transform.GetChild(i).gameObject;
			currentObject.SetActive(true);
			SelectPath();
			AssignPath();
			StartMoving();
			yield return new WaitForSeconds(4f);
			currentObject.SetActive(false);
			if(i==this.transform.childCount-1)
			{
				// Six or more hits pass. The count is read from the static Hits.currentHits, not
				// from hitsScript.
				if(Hits.currentHits>=6)
				{
					StartCoroutine(WaitForLevelComplete());
				}
				else
				{
					StartCoroutine(WaitForLevelFail());
				}
			}
		}
	}
	void SelectPath()
	{
		// Random.Range with ints excludes its maximum, so only the manager's children at indices 6
		// and 7 are picked.
		pathContainer = GameObject.Find("Waypoint Manager").transform.GetChild(Random.Range(6,8)).gameObject.GetComponent<PathManager>();
	}
	void AssignPath()
	{
		currentObject.GetComponent<hoMove>().pathContainer=pathContainer;
	}
	void StartMoving()
	{
		currentObject.GetComponent<hoMove>().StartMove();
	}
	IEnumerator WaitForLevelComplete()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale=0;
		levelComplete.SetActive(true);
		hitsScript.SetStars(PlayerPrefs.GetInt("LevelId", 0));
	}
	IEnumerator WaitForLevelFail()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale=0;
		levelFail.SetActive(true);
	}
}

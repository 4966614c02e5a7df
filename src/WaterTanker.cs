/*
 * When a Bullet-tagged collider enters the trigger, turns on the waterfall and adds score, hides
 * the fire 2 seconds later, and reports level completion 3 seconds after that through the
 * PanalManager tagged manager.
 */
using UnityEngine;
using System.Collections;

public class WaterTanker : MonoBehaviour {

	PanalManager gamecomplete;

	public GameObject fire;

	public GameObject waterfall;

	// Use this for initialization
	void Start () {
		gamecomplete = GameObject.FindGameObjectWithTag ("manager").GetComponent<PanalManager> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this trigger callback as a coroutine, so the waits
	/// below do not block the frame.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Bullet") {
			waterfall.SetActive (true);
			gamecomplete.scorAdd ();
			yield return new WaitForSeconds (2);
			fire.SetActive (false);
			yield return new WaitForSeconds (3);
			gamecomplete.levelcomplete ();
		
		}
	}
}

/*
 * When a collider tagged Bullet enters the trigger, it shows the assigned bomb object, adds score
 * through the manager's PanalManager and calls levelcomplete three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helicopter : MonoBehaviour {
	public GameObject bomb;
	private PanalManager gamecomplete;
	
	// Use this for initialization
	void Start () {
		gamecomplete = GameObject.FindGameObjectWithTag("manager").GetComponent<PanalManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Bullet") {
			bomb.SetActive (true);
			gamecomplete.scorAdd ();
			yield return new WaitForSeconds (3f);
			gamecomplete.levelcomplete ();
		} 
	}
}

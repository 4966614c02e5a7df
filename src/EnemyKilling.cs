/*
 * Turns an enemy into a corpse when a collider tagged Bullet enters its trigger. It adds the kill
 * to the score through the manager's PanalManager, then reports level completion after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemyKilling : MonoBehaviour {
	
	public GameObject deadbody;
	public GameObject body;
	private PanalManager gamecomplete;

	// Use this for initialization
	void Start () {
		// Start needs an active object tagged manager that carries a PanalManager.
		gamecomplete = GameObject.FindGameObjectWithTag("manager").GetComponent<PanalManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Bullet") {
			GameObject deadReplace = Instantiate(deadbody, transform.position, transform.rotation) as GameObject;
			body.SetActive(false);
			gamecomplete.scorAdd ();
			// The corpse lasts 5 s, longer than the 3 s wait before levelcomplete is called.
			Destroy (deadReplace, 5f);
			yield return new WaitForSeconds (3f);
			gamecomplete.levelcomplete ();
		} 
	}
		
}

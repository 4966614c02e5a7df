using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyLeft : MonoBehaviour {

	// Use this for initialization
	private bool killedAllEnemies;
	public GameObject img;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame until no object tagged "Enemy" is left; the flag makes this fire
		// once.
		if (!killedAllEnemies && GameObject.FindGameObjectWithTag("Enemy") == null) {
			killedAllEnemies = true;
			StartCoroutine(EndGame());
		}
	}

	/// <summary>
	/// Waits three seconds before showing the panel.
	/// </summary>
	IEnumerator EndGame()
	{
		yield return new WaitForSeconds (3f);
		img.SetActive (true);
	}
}

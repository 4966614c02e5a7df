using UnityEngine;

public class Rotatecam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 0.5 degrees per frame, so speed follows frame rate: 30 fps gives 15 degrees per
		// second.
		transform.Rotate (Vector3.up*0.5f);
	}
}

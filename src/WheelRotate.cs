using UnityEngine;

public class WheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local X at 250 degrees per second of scaled time, so it stops while
		// timeScale is 0.
		transform.Rotate(new Vector3(Time.deltaTime*250,0,0));
	}
}

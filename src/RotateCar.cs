using UnityEngine;

public class RotateCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 0.2 degrees per frame about the down axis; at 60 fps that is 12 degrees per
		// second.
		transform.Rotate (Vector3.down*0.2f);
	}
}

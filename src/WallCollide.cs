using UnityEngine;

public class WallCollide : MonoBehaviour {

	public WheelRotate[] wheel;
	public GameObject Man;
	int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// An object tagged "Civilen" stops all four wheel spinners and shows Man, so wheel must hold
	/// at least four entries.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Civilen") {
			Debug.Log ("Collide ho gye ha car");
			wheel [0].enabled = false;
			wheel [1].enabled = false;
			wheel [2].enabled = false;
			wheel [3].enabled = false;
			Man.SetActive (true);

		}
	}
}

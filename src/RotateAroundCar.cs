/*
 * Orbits the camera around target at a fixed distance, starting from its current angles. Touch
 * drags change the yaw and a pitch clamped to 10–60 degrees, while the camera also circles the
 * target at 20 degrees per second.
 */
using UnityEngine;

public class RotateAroundCar : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
	public float xSpeed = 50f;
	public float ySpeed = 20f;
	private float x;
	private float y;

	float xsign =1f;
	// Use this for initialization
	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		Quaternion rotation = Quaternion.Euler (y, x, 0);
		Vector3 position =  (rotation * new Vector3 (0.0f, 0.0f, -distance)) + target.position ;

		transform.rotation = rotation;
		transform.position = position;


	}

	void LateUpdate () {
		Vector3 up1 = transform.TransformDirection(Vector3.up);
		Vector3 up2 = target.transform.TransformDirection(Vector3.up);

		// When the camera's up vector points against the target's up, horizontal drags are
		// inverted.
		if (Vector3.Dot (up1, up2) < 0) {
			xsign = -1;
		} else {
			xsign = 1;
		}


		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Moved) {
				// The 0.02 factor converts pixels of drag to degrees: with xSpeed 50, a 10-pixel
				// drag turns the yaw by 10 degrees.
				x += (float)(xsign * touch.deltaPosition.x * xSpeed * 0.02);
				y -= (float)(touch.deltaPosition.y * ySpeed * 0.02);
				y = ClampAngle (y, 10f, 60f);
				Quaternion rotation = Quaternion.Euler (y, x, 0);


				Vector3 position =  (rotation * new Vector3 (0.0f, 0.0f, -distance)) + target.position ;

				transform.rotation = rotation;
				transform.position = position;
			}
		}
		transform.RotateAround (target.position, Vector3.up, 20 * Time.deltaTime);
		// x follows the automatic orbit, so the next touch rebuilds the rotation from the current
		// heading instead of snapping back.
		x += 20 * Time.deltaTime;
		
	}

	/// <summary>
	/// Wraps the angle by one turn when it lies beyond ±360, then clamps it, so 400 becomes 40.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360f) {
			angle += 360f;
		}
		if (angle > 360f) {
			angle -= 360f;
		} 
		return Mathf.Clamp (angle, min, max);
	}


}

using UnityEngine;

public class LeapRotateScript : MonoBehaviour {
	
	public float rotatingSpeed;

	// Update is called once per frame
	void Update () {
		// Spin is scaled by frame time, so rotatingSpeed is degrees per second about the back
		// axis.
		transform.Rotate(Vector3.back * Time.deltaTime * rotatingSpeed);
	}
}

/*
 * Keeps the listed cameras and CameraSwitching off while this instruction object is shown.
 * InstructionRead deactivates the object and turns the cameras and camera switching back on.
 */
using UnityEngine;

public class InstructionScript : MonoBehaviour {

	public GameObject[] cameras;
	public GameObject cameraSwitchingController;

	// Use this for initialization
	void Start () {
		foreach (GameObject camera in cameras) {
			camera.SetActive(false);
		}
		cameraSwitchingController.GetComponent<CameraSwitching> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InstructionRead ()
	{
		gameObject.SetActive (false);
		foreach (GameObject camera in cameras) {
			camera.SetActive(true);
		}
		cameraSwitchingController.GetComponent<CameraSwitching> ().enabled = true;
	}
}

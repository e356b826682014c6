/*
 * On click, switches the scene's CameraSwitching into four-view mode and hides this button.
 */
using UnityEngine;

public class CameraFourViewScript : MonoBehaviour {

	void OnClick () {

		FindObjectOfType<CameraSwitching> ().FourViewMode ();
		gameObject.SetActive (false);

	}
}

/*
 * Closes the panel by deactivating this button's parent.
 */
using UnityEngine;

public class SettingsOkayButton : MonoBehaviour {

	void OnClick()
	{
		transform.parent.gameObject.SetActive(false);
	}
}

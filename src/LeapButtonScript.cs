/*
 * Opens a store page when this object receives OnClick.
 */
using UnityEngine;

public class LeapButtonScript : MonoBehaviour {

	void OnClick()
	{
		Application.OpenURL("market://details?id=com.example.leap");
	}
}

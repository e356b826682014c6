using UnityEngine;

public class RateUs : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Opens this app's store page through the market: scheme, which the Android store app
		// handles.
		Application.OpenURL("market://details?id=com.example.puzzlegame");
	}
}

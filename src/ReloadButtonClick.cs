using UnityEngine;

public class ReloadButtonClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Reloading the same build index resets all scene state, including move counts and fallen
		// tiles.
		Application.LoadLevel(Application.loadedLevel);
	}
}

using UnityEngine;

public class NextLevelButtonClick : MonoBehaviour {

	private int level;
	// Use this for initialization
	void Start () {

		level = Application.loadedLevel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{	
		// The pre-increment also stores the new index, so a second click before loading goes one
		// level further.
		Application.LoadLevel(++level);
	}
}

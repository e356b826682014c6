using UnityEngine;

public class Play_Button : MonoBehaviour {

	public GameObject quitpanel;
	public GameObject settingsPanel;
	// Use this for initialization
	void Awake () {

	}

	void Start()
	{
		// Keeps the screen awake, including through long pauses between moves.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	// Update is called once per frame
	void Update () {

		// Escape (Back on Android) opens the quit panel, unless the settings panel is showing.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!settingsPanel.activeInHierarchy)
				quitpanel.SetActive(true);

		}

	}

	void OnClick()
	{
		Application.LoadLevel(1);
	}
}

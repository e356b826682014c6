using UnityEngine;

public class SettingsButton : MonoBehaviour {

	public GameObject settingsPanel;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnClick()
	{
		// While this panel is active, Play_Button ignores Escape.
		settingsPanel.SetActive(true);
	}

}

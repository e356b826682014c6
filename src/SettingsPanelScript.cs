/*
 * Stores a two-way control choice in the PlayerPrefs key button, with 0 for swipe and 1 for
 * arrows, and shows the matching checkbox.
 */
using UnityEngine;

public class SettingsPanelScript : MonoBehaviour {

	public GameObject arrowCheckbox;
	public GameObject swipeCheckbox;
	// Use this for initialization
	void OnEnable () {
	
		// Only the Swipe object syncs the checkboxes when enabled. When the key is unset, it
		// writes the default of 0.
		if(transform.name.Contains("Swipe"))
		{
			if(PlayerPrefs.GetInt("button",0) == 0)
			{
				PlayerPrefs.SetInt("button",0);
				swipeCheckbox.SetActive(true);
				arrowCheckbox.SetActive(false);
			}
			else
			{
				swipeCheckbox.SetActive(false);
				arrowCheckbox.SetActive(true);
			}
		}
	}
	
	void OnClick()
	{
		if(transform.name.Contains("Swipe"))
		{
			PlayerPrefs.SetInt("button",0);
			swipeCheckbox.SetActive(true);
			arrowCheckbox.SetActive(false);
		}
		else if(transform.name.Contains("Arrow"))
		{
			PlayerPrefs.SetInt("button",1);
			swipeCheckbox.SetActive(false);
			arrowCheckbox.SetActive(true);
		}

	}
}

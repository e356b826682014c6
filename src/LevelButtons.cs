/*
 * Locks or unlocks a level-select button by comparing it with the unlocked level in PlayerPrefs.
 * It loads its scene when clicked, and handles escape and the loading message.
 */
using UnityEngine;

public class LevelButtons : MonoBehaviour {
	public Transform lockimage;
	int level;
	int click_level;

    public GameObject loading_msg;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
        loading_msg.SetActive(false);

		level = PlayerPrefs.GetInt ("current_level", 1);

		click_level = int.Parse (gameObject.name.Substring(6));

		if (click_level <= level) {
			lockimage.gameObject.SetActive(false);
		} else {
			transform.Find("Stage Label").gameObject.SetActive(false);
		}
	}
	
	void OnClick () {
		if (click_level <= level) {		
			click_level = int.Parse (gameObject.name.Substring(6));
			// Level n loads scene n+1, matching Goal and DisplayLevel, which subtract one from the
			// scene index.
			Application.LoadLevel (click_level += 1);
		}
	}

    private void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            Application.LoadLevel(0);
        }
        if (Application.isLoadingLevel)
        {
            loading_msg.SetActive(true);
        }
    }
}

/*
 * Drives the home screen: play, rate and more buttons, a settings panel, a music toggle, and a
 * choice between swipe and button controls. Start restores the music and control choices from
 * PlayerPrefs into the toggle children and button sprites, and the click handlers write them back.
 * Opening settings hides the main buttons and shows the panel with its save button, and saving
 * reverses both.
 */
using UnityEngine;

public class HomeUIScript : MonoBehaviour {

    //Settings variable
    public GameObject SettingsPanel;
    public GameObject playButton;
    public GameObject RateButton;
    public GameObject MoreButton;
    public GameObject Title;
    public GameObject settingSaveButton;
    public GameObject settingButton;
    public GameObject MusicToggleButton;

    public GameObject SoundObject;

    bool musicFlag;

	public UnityEngine.UI.Button ControlButton;

	public UnityEngine.UI.Button ControlSwipe;

	public Sprite controlOn;
	public Sprite ControlOff;
	// Use this for initialization
	void Start () {
        // The name lookup replaces any Inspector value, and musicToggleClicked needs this object
        // to carry a SoundNew component.
        SoundObject = GameObject.Find("Sound");

        // A stored music value other than 1 or 0 matches neither branch, so the toggle children
        // stay as they are and musicFlag stays false.
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            MusicToggleButton.transform.FindChild("on").gameObject.SetActive(true);
            MusicToggleButton.transform.FindChild("off").gameObject.SetActive(false);
            musicFlag = true;
        }
        else if (PlayerPrefs.GetInt("music", 1) == 0 )
        {
            MusicToggleButton.transform.FindChild("on").gameObject.SetActive(false);
            MusicToggleButton.transform.FindChild("off").gameObject.SetActive(true);
            musicFlag = false;
        }

		// The button key is 0 for swipe and 1 for button controls, and the default 0 is written
		// back so the key exists after the first run.
		if (PlayerPrefs.GetInt("button", 0) == 0)
		{
			PlayerPrefs.SetInt("button",0);
			ControlButton.image.sprite = ControlOff;
			ControlSwipe.image.sprite = controlOn;
		}
		else {
			ControlButton.image.sprite = controlOn;
			ControlSwipe.image.sprite = ControlOff;
		}
	
	}

    public void PlayButtonClicked()
    {
        Application.LoadLevel(1);
    }

    public void RateButtonClicked()
    {
        Application.OpenURL("market://details?id=com.example.rollingcube");
    }

    public void MoreButtonClicked()
    {
        Application.OpenURL("market://search?q=pub:Example Game Studio");
    }

    // Settings button clicked 
    public void settingsButtonClicked()
    {
        playButton.SetActive(false);
        RateButton.SetActive(false);
        MoreButton.SetActive(false);
        Title.SetActive(false);
        settingButton.SetActive(false);

        SettingsPanel.SetActive(true);
        settingSaveButton.SetActive(true);
    }

    // Settings Saved..
    public void settingsSaved()
    {
        playButton.SetActive(true);
        RateButton.SetActive(true);
        MoreButton.SetActive(true);
        Title.SetActive(true);
        settingButton.SetActive(true);

        SettingsPanel.SetActive(false);
        settingSaveButton.SetActive(false);
    }

    public void musicToggleClicked()
    {
        // The flag flips first, so the branch below applies the new state, and the SoundNew volume
        // follows it as 1 or 0.
        musicFlag = !musicFlag;

        if (musicFlag)
        {
            MusicToggleButton.transform.FindChild("on").gameObject.SetActive(true);
            MusicToggleButton.transform.FindChild("off").gameObject.SetActive(false);
            PlayerPrefs.SetInt("music", 1);
            SoundObject.GetComponent<SoundNew>().SetVolume(1);
        }
        else if (!musicFlag)
        {
            MusicToggleButton.transform.FindChild("on").gameObject.SetActive(false);
            MusicToggleButton.transform.FindChild("off").gameObject.SetActive(true);
            PlayerPrefs.SetInt("music", 0);
            SoundObject.GetComponent<SoundNew>().SetVolume(0);
        }
    }

	public void ButtonControlsClicked()
	{
		PlayerPrefs.SetInt("button",1);
		ControlButton.image.sprite = controlOn;
		ControlSwipe.image.sprite = ControlOff;
	}

	public void SwipeControlsClicked()
	{
		PlayerPrefs.SetInt("button",0);
		ControlButton.image.sprite = ControlOff;
		ControlSwipe.image.sprite = controlOn;
	}
}

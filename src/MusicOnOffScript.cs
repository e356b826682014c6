/*
 * Toggles the game's sound on click. The state is shown by a child sprite (musicOn or musicOff),
 * stored in the PlayerPrefs key music as 1 or 0, and applied through SoundNew.SetVolume on the
 * object named Sound.
 */
using UnityEngine;

public class MusicOnOffScript : MonoBehaviour {

	private UISprite music;
	private bool musicFlag;
	private AudioSource audioSource;
	public GameObject SoundObject;

	// Use this for initialization
	void Start () {
		music = gameObject.GetComponentInChildren<UISprite>();
		SoundObject = GameObject.Find("Sound");
		// A stored value other than 0 or 1 leaves the sprite unchanged and musicFlag false.
		if(PlayerPrefs.GetInt("music",1) == 1)
		{
			music.spriteName = "musicOn";
			musicFlag = true;
		}
		else if(PlayerPrefs.GetInt("music",1) == 0)
		{
			music.spriteName = "musicOff";
			musicFlag = false;
		}
	}


	void OnClick()
	{
		musicFlag = !musicFlag;

		if(musicFlag)
		{
			music.spriteName = "musicOn";
			PlayerPrefs.SetInt("music",1);
		
			//MUSIC VOLUME ON
			SoundObject.GetComponent<SoundNew>().SetVolume(1);
		}
		else if(!musicFlag)
		{
			music.spriteName = "musicOff";
			PlayerPrefs.SetInt("music",0);

			//MUSIC VOLUME OFF
			SoundObject.GetComponent<SoundNew>().SetVolume(0);
		}
	}
}

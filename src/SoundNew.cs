/*
 * Runs music and sound effects from a persistent object with at least two AudioSources. Index 0
 * carries the music and index 1 plays one-shot effects. Each frame, the music clip is chosen from
 * the scene index.
 */
using UnityEngine;

public class SoundNew : MonoBehaviour {

	private AudioSource[] audiosrc;
	public AudioClip landingClip;
	public AudioClip bgClip1;
	public AudioClip bgClip2;
	public AudioClip goalClip;
	public AudioClip OutClip;
	public AudioClip errorClip;
	AudioSource[] objects;
	void Start () {
		
		objects = FindObjectsOfType<AudioSource>();
		// With exactly four AudioSources in the scene, this instance destroys itself. The deferred
		// Destroy lets the rest of Start run.
		if(objects.Length == 4)
			Destroy(this.gameObject);
		
		DontDestroyOnLoad(this.gameObject);

		audiosrc = this.gameObject.GetComponents<AudioSource>();

		if(PlayerPrefs.GetInt("music",1) == 1)
		{
			audiosrc[0].volume = 1.0f;
			audiosrc[1].volume = 1.0f;
		}
		else if (PlayerPrefs.GetInt("music",1) == 0)
		{
			audiosrc[0].volume = 0.0f;
			audiosrc[1].volume = 0.0f;
		}

		//AUDIO CLIP SET UP
		audiosrc[0].clip = landingClip;
		audiosrc[0].Play();
	}
	
	// Update is called once per frame
	void Update () {

		// Scenes 0 and 1 get landingClip, later even scenes bgClip1, and odd scenes bgClip2; for
		// example, scene 4 gets bgClip1 and scene 5 gets bgClip2. The clip checks mean playback
		// restarts only when the choice changes.
		if(Application.loadedLevel < 2 && audiosrc[0].clip != landingClip)
		{
			audiosrc[0].clip = landingClip;
			audiosrc[0].loop = true;
			audiosrc[0].Play();
		}
		else if(Application.loadedLevel > 1  && Application.loadedLevel % 2 == 0) 			
		{			
			if(audiosrc[0].clip != bgClip1)
			{
				audiosrc[0].clip = bgClip1;
				audiosrc[0].Play();
				audiosrc[0].loop = true;
			}
		}
		else if(Application.loadedLevel > 1  && Application.loadedLevel % 2 != 0)
		{
			if(audiosrc[0].clip != bgClip2)
			{
				audiosrc[0].clip = bgClip2;
				audiosrc[0].Play();
				audiosrc[0].loop = true;
			}
		}
	}
	public void PlayGoalClip()
	{
			audiosrc[1].PlayOneShot(goalClip);	
	}

	public void PlayErrorClip()
	{
			audiosrc[1].PlayOneShot(errorClip);		
	}
	public void PlayOverClip()
	{
			audiosrc[1].PlayOneShot(OutClip);
	}
	public void SetVolume(int volume)
	{		
		audiosrc[0].volume = volume;
		audiosrc[1].volume = volume;
	}
}

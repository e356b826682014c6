/*
 * Plays looping background music on a persistent object. It switches to a non-looping goal clip
 * while the Goal Tile reports both plane colliders, and switches back to the main clip when they
 * clear.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	private Goal goalObj;
	private AudioSource srcMain;
	public AudioClip mainClip;
	public AudioClip goalClip;

	AudioSource[] objects;
	void Start () {

		objects = FindObjectsOfType<AudioSource>();
		// With exactly two AudioSources in the scene, this object destroys itself. Destroy is
		// deferred to the end of the frame, so the rest of Start still runs.
		if(objects.Length == 2)
			Destroy(this.gameObject);
		
		DontDestroyOnLoad(this.gameObject);

		srcMain = this.gameObject.GetComponent<AudioSource>();
		srcMain.clip = mainClip;
		srcMain.Play();

		if(PlayerPrefs.GetInt("music",1) == 1)
		{
			srcMain.volume = 1.0f;
		}
		else if (PlayerPrefs.GetInt("music",1) == 0)
		{
			srcMain.volume = 0.0f;
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(Application.loadedLevel > 1)
		{
			goalObj = GameObject.Find("Goal Tile").GetComponent<Goal>();
			if(goalObj.bottomPlaneCollider && goalObj.topPlaneCollider) 
			{			
				if(srcMain.clip == mainClip)
				{
					srcMain.Stop();
					srcMain.clip = goalClip;
					srcMain.Play();
					srcMain.loop = false;
				}
			}
			else if(srcMain.clip == goalClip)
			{
				srcMain.Stop();
				srcMain.clip = mainClip;
				srcMain.Play();
				srcMain.loop = true;
			}
		}
	}

	public void SetVolume(int volume)
	{
		// The int 0 or 1 converts directly to a float volume.
		srcMain.volume = volume;
	}
}

/*
 * Casts one or two rays from this object each frame, along directions picked by inspector flags.
 * On a hit, a sound plays, a particle spawns, the hit object (or its parent when the collider's
 * name contains "Cube") shrinks away, and the controls and the four-view button's branch are
 * hidden. The shared static MoveCubie.particleActive blocks repeat hits while it is true, and two
 * seconds later an interstitial is requested and the reload menu appears.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	public bool bothDirections;
	public bool forward;
	public bool backward;
	public bool left;
	public bool right;
	public bool up;
	public float distance1;
	public float distance2;

	public Transform DestroyParticle;
	public Transform Explosion;

	/// <summary>
	/// Ray directions filled in Start; dir[1] is read only when bothDirections is set.
	/// </summary>
	Vector3[] dir = new Vector3[2];
	bool[] bool_dir = new bool[5] { false, false, false, false, false };

	RaycastHit hit1;
	RaycastHit hit2;

	public Transform Reload_Stage_Menu;

	bool showMenu;
	float timer;
	float targetTime;

	public Transform Controls;

	void Start()
	{
		timer = 0f;
		// Delay in seconds between the hit and the reload menu.
		targetTime = 2.0f;

		// dirIndex advances only when bothDirections is set, so with one direction every enabled
		// flag writes dir[0] and the last one wins; with both, the first two enabled flags in
		// forward, backward, left, right, up order fill dir[0] and dir[1].
		int dirIndex = 0;

		if(forward)
		{
			dir[0] = Vector3.forward;
			if(bothDirections)
			{
				dirIndex++;
			}
		}

		if(backward)
		{
			dir[dirIndex] = Vector3.back;
			if(bothDirections)
			{
				dirIndex++;
			}
		}

		if(left)
		{
			dir[dirIndex] = Vector3.left;
			if(bothDirections)
			{
				dirIndex++;
			}
		}

		if(right)
		{
			dir[dirIndex] = Vector3.right;
			if(bothDirections)
			{
				dirIndex++;
			}
		}

		if(up)
		{
			dir[dirIndex] = Vector3.up;
			if(bothDirections)
			{
				dirIndex++;
			}
		}

		showMenu = false;
	}

	// Update is called once per frame
	void Update () 
	{

		Debug.DrawRay(transform.position, dir[0] * distance1);
		// distance1 limits the first ray and distance2 the second.
		if(Physics.Raycast(transform.position,dir[0], out hit1, distance1))
		{
			if(MoveCubie.particleActive == false)
			{
				GameObject.Find("Sound").GetComponent<SoundNew>().PlayOverClip();
				// Colliders whose name contains "Cube" are treated as children, so the particle
				// and the shrink target their parent.
				if(hit1.collider.name.Contains("Cube"))
				{
					Instantiate(DestroyParticle, hit1.collider.transform.parent.position, Quaternion.identity);
					iTween.ScaleTo(hit1.collider.transform.parent.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.1f);
					Controls.gameObject.SetActive(false);
					// Hides the object four levels above the CameraFourViewScript, taking the
					// four-view button with it.
					FindObjectOfType<CameraFourViewScript>().transform.parent.parent.parent.parent.gameObject.SetActive(false);
				}
				else
				{
					Instantiate(DestroyParticle, hit1.collider.transform.position, Quaternion.identity);
					iTween.ScaleTo(hit1.collider.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.1f);
					Controls.gameObject.SetActive(false);
					FindObjectOfType<CameraFourViewScript>().transform.parent.parent.parent.parent.gameObject.SetActive(false);
				}

				// Set before the second ray is checked, so a single frame can never trigger both
				// hits.
				MoveCubie.particleActive = true;
				showMenu = true;
			}
		}

		if(bothDirections)
		{
			Debug.DrawRay(transform.position, dir[1] * distance2);
			if(Physics.Raycast(transform.position,dir[1], out hit2, distance2))
			{
				if(MoveCubie.particleActive == false)
				{
					GameObject.Find("Sound").GetComponent<SoundNew>().PlayOverClip();
					if(hit2.collider.name.Contains("Cube"))
					{
						Instantiate(DestroyParticle, hit2.collider.transform.parent.position, Quaternion.identity);
						iTween.ScaleTo(hit2.collider.transform.parent.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.1f);
						Controls.gameObject.SetActive(false);
						FindObjectOfType<CameraFourViewScript>().transform.parent.parent.parent.parent.gameObject.SetActive(false);
					}
					else
					{
						Instantiate(DestroyParticle, hit2.collider.transform.position, Quaternion.identity);
						iTween.ScaleTo(hit2.collider.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.1f);
						Controls.gameObject.SetActive(false);
						FindObjectOfType<CameraFourViewScript>().transform.parent.parent.parent.parent.gameObject.SetActive(false);
					}

					MoveCubie.particleActive = true;
					showMenu = true;
				}
			}
		}

		if(showMenu)
		{
			timer += Time.deltaTime;
			// Once more than targetTime seconds have passed since the hit, the interstitial
			// request and the reload menu run once and the timer resets.
			if(targetTime < timer)
			{
				FindObjectOfType<MoveCubie>().showInterstitial();
				Reload_Stage_Menu.gameObject.SetActive(true);
				showMenu = false;
				timer = 0f;
			}
		}
	}
}

/*
 * Makes a tile drop away once something leaves it, provided the player's scale is then exactly (1,
 * 2, 1). After that, an upward ray from the sinking tile looks for anything above it. A hit plays
 * a sound, spawns effects, shrinks the hit object, and two seconds later shows Reload_Stage_Menu
 * and hides Controls.
 */
using UnityEngine;

public class OneTimeTileScript : MonoBehaviour {

	private bool collided;
	private bool particleActive;
	private bool showMenu;
	
	private MoveCubie cubeScript;

	public bool castForCollision;

	private float timer;
	private float targetTime;

	private RaycastHit hit1;
	public Transform DestroyParticle;
	public Transform Explosion;
	public Transform Reload_Stage_Menu;
	public Transform Controls;
	GameObject cube;
	// Use this for initialization
	void Start () {
	
		cube = GameObject.FindWithTag("Player");
		cubeScript = cube.GetComponent<MoveCubie>();
		collided = false;
		castForCollision = false;
		targetTime = 2.0f;
		particleActive=false;
		showMenu=false;
	}
	
	// Update is called once per frame
	void Update () {

		Debug.DrawLine(transform.position,transform.position + (Vector3.down + Vector3.up * 3)); 
		// The ray starts one unit below the tile's centre and reaches three units up, so it
		// detects anything up to two units above the tile.
		if(Physics.Raycast(transform.position + Vector3.down,Vector3.up,3))
		{
			collided = true;
		}
	
		// collided latches the contact, so this branch fires on the first frame after whatever was
		// on top moves off.
		if(collided == true && !Physics.Raycast(transform.position + Vector3.down,Vector3.up,3))
		{
			// Unity's Vector3 equality is approximate, so tiny float drift still matches. Any
			// other scale just clears the latch, and the tile stays.
			if(cube.transform.localScale == new Vector3(1.0f,2.0f,1.0f))
			{
				cubeScript.RegisterOneTimeTile(gameObject,transform.position);
		
				// The tile sinks to y = -10 while shrinking over the same second, and iTween then
				// sends fade to this object.
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x,-10.0f,transform.position.z),"time",1,"oncomplete","fade","oncompletetarget",gameObject));
				iTween.ScaleTo(gameObject, new Vector3(0.01f,0.01f,0.01f),1.0f);
				collided=false;
				
				castForCollision=true;
			}
			else
				{
					collided=false;
				}
		}

		if(castForCollision==true)
		{
			// particleActive limits the sound and effects to a single burst.
			if(Physics.Raycast(transform.position,Vector3.up,out hit1,9.2f) && particleActive==false)
			{
				//PLAY SOUND 
				GameObject.Find("Sound").GetComponent<SoundNew>().PlayOverClip();
				Instantiate(DestroyParticle,hit1.collider.transform.position,Quaternion.identity);
				Instantiate(Explosion,hit1.collider.transform.position,Quaternion.identity);
				iTween.ScaleTo(hit1.collider.gameObject, new Vector3(0.01f,0.01f,0.01f),0.1f);
				particleActive=true;
				showMenu=true;
			}

			if(showMenu==true)
			{
				timer = timer + Time.deltaTime;
	
				// targetTime of 2 means the menu appears two seconds after the hit.
				if(targetTime < timer)
				{
					Reload_Stage_Menu.gameObject.SetActive(true);
					Controls.gameObject.SetActive(false);
					showMenu=false;
					particleActive=false;
					timer=0;
				}
			}
		}
	}
}

/*
 * Shows four cameras as a two-by-two split screen, lets one mouse click pick a quarter, grows that
 * camera to full screen over targetTime seconds, and shrinks it back once FourViewMode is called.
 * Three flags drive Update in turn: selection mode waits for a click, the fade-in flag grows the
 * chosen viewport, and the fade-out flag shrinks it, with timer shared by both animations and
 * reset when each ends. The player's MoveCubie stays disabled while choosing or animating, and is
 * re-enabled with ButtonsReAssigned given the chosen camera once the zoom-in finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitching : MonoBehaviour {

	/// <summary>
	/// Start places these in viewport quarters: camera_1 bottom-left, camera_2 bottom-right,
	/// camera_3 top-right and camera_4 top-left, since Unity's viewport origin is the bottom-left
	/// corner.
	/// </summary>
	public Camera camera_1;
	public Camera camera_2;
	public Camera camera_3;
	public Camera camera_4;

	public GameObject controls;
	public GameObject CameraButton;
	private GameObject CameraButtonChild; //Four view button

	private Camera selectedCamera;

	public bool CameraFadeInAnimation = false;
	public bool CameraFadeOutAnimation = false;
	public bool IsInCameraSelectionMode = false;

	/// <summary>
	/// Seconds elapsed in the running animation; targetTime is its length, set to 1 second in
	/// Start.
	/// </summary>
	private float timer;
	private float targetTime;

	private StageLoad stageLoadOb;

	void Start()
	{
		(camera_1.gameObject).SetActive (true);
		(camera_2.gameObject).SetActive (true);
		(camera_3.gameObject).SetActive (true);
		(camera_4.gameObject).SetActive (true);

		camera_1.clearFlags = CameraClearFlags.Depth;
		camera_2.clearFlags = CameraClearFlags.Depth;
		camera_3.clearFlags = CameraClearFlags.Depth;
		camera_4.clearFlags = CameraClearFlags.Depth;

		camera_1.rect = new Rect(0.0f,0.0f,0.5f,0.5f);
		camera_2.rect = new Rect(0.5f,0.0f,0.5f,0.5f);
		camera_3.rect = new Rect(0.5f,0.5f,0.5f,0.5f);
		camera_4.rect = new Rect(0.0f,0.5f,0.5f,0.5f);

		targetTime = 1f;
		IsInCameraSelectionMode = true;
		(GameObject.FindWithTag ("Player").GetComponent<MoveCubie> ()).enabled = false;

		stageLoadOb = FindObjectOfType<StageLoad>();

		//Four view: 
		CameraButtonChild = CameraButton.GetComponentInChildren<CameraFourViewScript> ().gameObject;
		// The four-view button stays hidden until a camera has finished zooming to full screen.
		CameraButtonChild.SetActive (false);
	}

	void Update()
	{
		//Camera viewport choosing

		if (IsInCameraSelectionMode) {

			if (Input.GetMouseButtonDown (0)) 
			{
				// camera_1 fills only the bottom-left quarter, so its viewport coordinates run
				// from 0 to 2 across the whole screen; a click at three quarters of the width and
				// a quarter of the height gives (1.5, 0.5), fails the first test and picks
				// camera_2. Points exactly on 1 go to the left or lower quarter.
				Vector3 viewport_point = camera_1.ScreenToViewportPoint(Input.mousePosition);
				
				if ( viewport_point.x <= 1f && viewport_point.y <= 1f )
				{
					selectedCamera = camera_1;
					// Depth 2 draws the chosen camera above the others while it grows, and the
					// other three are then switched off.
					camera_1.depth = 2;

					(camera_2.gameObject).SetActive(false);
					(camera_3.gameObject).SetActive(false);
					(camera_4.gameObject).SetActive(false);

					CameraFadeInAnimation = true;
					controls.SetActive(false);
				}
				else if ( viewport_point.x <= 2f && viewport_point.y <= 1f)
				{
					selectedCamera = camera_2;
					camera_2.depth = 2;

					(camera_1.gameObject).SetActive(false);
					(camera_3.gameObject).SetActive(false);
					(camera_4.gameObject).SetActive(false);

					CameraFadeInAnimation = true;
					controls.SetActive(false);
				}
				else if ( viewport_point.x <= 1f && viewport_point.y <= 2f )
				{
					selectedCamera = camera_4;
					camera_4.depth = 2;

					(camera_1.gameObject).SetActive(false);
					(camera_2.gameObject).SetActive(false);
					(camera_3.gameObject).SetActive(false);

					CameraFadeInAnimation = true;
					controls.SetActive(false);
				}
				else if ( viewport_point.x <= 2f && viewport_point.y <= 2f)
				{
					selectedCamera = camera_3;
					camera_3.depth = 2;

					(camera_1.gameObject).SetActive(false);
					(camera_2.gameObject).SetActive(false);
					(camera_4.gameObject).SetActive(false);

					CameraFadeInAnimation = true;
					controls.SetActive(false);
				}
			}
		}

		//Camera animation (Split screen to full sreen)
		if (CameraFadeInAnimation) {

			// Cleared on the same frame as the click, so later clicks are ignored until the shrink
			// animation has ended.
			IsInCameraSelectionMode = false;
			
			// Mathf.Lerp clamps timer/targetTime at 1, so the last frame lands exactly on the
			// full-screen rect. Halfway, at timer 0.5, camera_3 gets x = y = 0.25 and width =
			// height = 0.75, keeping its outer screen corner fixed.
			timer += Time.deltaTime;
			
			if(selectedCamera == camera_1)
			{
				camera_1.rect = new Rect(0.0f,0.0f,Mathf.Lerp(0.5f, 1.0f, timer/targetTime), Mathf.Lerp(0.5f, 1.0f, timer/targetTime));
			}
			else if(selectedCamera == camera_2)
			{
				camera_2.rect = new Rect(Mathf.Lerp(0.5f, 0.0f, timer/targetTime),0.0f,Mathf.Lerp(0.5f, 1.0f, timer/targetTime), Mathf.Lerp(0.5f, 1.0f, timer/targetTime));
			}
			else if(selectedCamera == camera_3)
			{
				camera_3.rect = new Rect(Mathf.Lerp(0.5f, 0.0f, timer/targetTime),Mathf.Lerp(0.5f, 0.0f, timer/targetTime),Mathf.Lerp(0.5f, 1.0f, timer/targetTime), Mathf.Lerp(0.5f, 1.0f, timer/targetTime));
			}
			else if(selectedCamera == camera_4)
			{
				camera_4.rect = new Rect(0.0f,Mathf.Lerp(0.5f, 0.0f, timer/targetTime),Mathf.Lerp(0.5f, 1.0f, timer/targetTime), Mathf.Lerp(0.5f, 1.0f, timer/targetTime));
			}
			
			if (timer > targetTime) 
			{
				CameraFadeInAnimation = false;
				timer = 0f;

				// Movement controls come back only if StageLoad reports the level as loaded.
				if(stageLoadOb.levelLoaded)
				{
					controls.SetActive(true);
				}

				(GameObject.FindWithTag ("Player").GetComponent<MoveCubie> ()).enabled = true;
				//Tells cubie to switch to other controlls because the camera has changed.
				GameObject.FindWithTag("Player").GetComponent<MoveCubie>().ButtonsReAssigned(selectedCamera);

				CameraButtonChild.SetActive(true);
			}

		}

		// Camera reverse animation (Full screen back to 4-way)
		if (CameraFadeOutAnimation) 
		{
			
			// Runs the grow step in reverse, from full screen back to the chosen camera's quarter,
			// again clamped at t = 1.
			timer += Time.deltaTime;
			if(selectedCamera == camera_1)
			{
				camera_1.rect = new Rect(0.0f,0.0f,Mathf.Lerp(1.0f, 0.5f, timer/targetTime), Mathf.Lerp(1.0f, 0.5f, timer/targetTime));
			}
			else if(selectedCamera == camera_2)
			{
				camera_2.rect = new Rect(Mathf.Lerp(0.0f, 0.5f, timer/targetTime),0.0f,Mathf.Lerp(1.0f, 0.5f, timer/targetTime), Mathf.Lerp(1.0f, 0.5f, timer/targetTime));
			}
			else if(selectedCamera == camera_3)
			{
				camera_3.rect = new Rect(Mathf.Lerp(0.0f, 0.5f, timer/targetTime),Mathf.Lerp(0.0f, 0.5f, timer/targetTime),Mathf.Lerp(1.0f, 0.5f, timer/targetTime), Mathf.Lerp(1.0f, 0.5f, timer/targetTime));
			}
			else if(selectedCamera == camera_4)
			{
				camera_4.rect = new Rect(0.0f,Mathf.Lerp(0.0f, 0.5f, timer/targetTime),Mathf.Lerp(1.0f, 0.5f, timer/targetTime), Mathf.Lerp(1.0f, 0.5f, timer/targetTime));
			}
			
			if (timer > targetTime) 
			{
				// All four cameras are switched back on and clicks accepted again only once the
				// shrink has ended.
				CameraFadeOutAnimation = false;
				(camera_1.gameObject).SetActive(true);
				(camera_2.gameObject).SetActive(true);
				(camera_3.gameObject).SetActive(true);
				(camera_4.gameObject).SetActive(true);

				timer = 0f;
				IsInCameraSelectionMode = true;
			}
		}
	}

	/// <summary>
	/// Starts the shrink back to four views, and until it ends hides the controls and stops player
	/// movement.
	/// </summary>
	public void FourViewMode()
	{
		CameraFadeOutAnimation =  true;
		controls.SetActive (false);
		(GameObject.FindWithTag ("Player").GetComponent<MoveCubie> ()).enabled = false;
	}
}

/*
 * Rolls the block over one of its edges for each direction button press, and keeps what is needed
 * to undo a roll after a video. Update reads the four ButtonClicked references and records the
 * start and end rotation and the start and end offsets around a pivot, then sets flag. FlopCube
 * animates that roll over speed seconds, renames the marker references in four-cycles and calls
 * AlignBlock, which snaps the angles and returns flag to 0. No new roll can start while flag is
 * nonzero. RestoreCubeAfterVideo applies the inverse renaming of a given roll, and
 * ButtonsReAssigned remaps the buttons to directions for each camera.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MoveCubie : MonoBehaviour {

	/// <summary>
	/// E1–E6, B1–B4 and T1–T4 are references to marker transforms that FlopCube renames after each
	/// roll instead of moving them.
	/// </summary>
	public Transform E1;
	public Transform E2;
	public Transform E3;
	public Transform E4;
	public Transform E5;
	public Transform E6;
	
	public Transform B1;
	public Transform B2;
	public Transform B3;
	public Transform B4;

	public Transform T1;
	public Transform T2;
	public Transform T3;
	public Transform T4;

	public Transform SparkPrefab;    // used for spark effect of broken tiles

	private float timer;             // used in FlopCube()
	[HideInInspector]
	public int flag;                 // 0 -> no action, 1 -> Up, 2 -> Down, 3 -> Left, 4 -> Right

	private Quaternion from_rotation;
	private Quaternion to_rotation;
	private Vector3 from_position;
	private Vector3 to_position;
	/// <summary>
	/// The pivot is the midpoint of two marker transforms. Positions are interpolated as offsets
	/// from it, so Slerp traces an arc around that edge rather than a straight line.
	/// </summary>
	private Vector3 pivot;

	/// <summary>
	/// Scratch slot used only while cycling four references in place.
	/// </summary>
	private Transform Temp_Trans;
	
	private bool isFlopping;
	/// <summary>
	/// Roll duration in seconds. Start sets it to 0.3, and the interpolation factor is timer
	/// divided by it.
	/// </summary>
	private float speed; 

	/// <summary>
	/// Incremented once for each roll started in Update. RestoreCubeAfterVideo does not decrement
	/// it.
	/// </summary>
	public int moves;    
	public int buttonIdForVideo;  // called before resume, 0-> No action  1->Up, 2->Down, 3->Left, 4->Right
	public int buttonExtraIdForVideo; // called before  resume, 0-> No action  1->Up, 2->Down, 3->Left, 4->Right
	
	public Transform DownButton;
	public Transform LeftButton;
	public Transform RightButton;
	public Transform UpButton;

	/// <summary>
	/// Set by ButtonsReAssigned from the four button transforms, using the mapping for the current
	/// camera.
	/// </summary>
	[HideInInspector]
	public ButtonClicked bc_up;
	[HideInInspector]
	public ButtonClicked bc_down;
	[HideInInspector]
	public ButtonClicked bc_left;
	[HideInInspector]
	public ButtonClicked bc_right;

	//Back tile after resume
	public Vector3 lastPosition;
	/// <summary>
	/// Captured together with lastPosition and lastScale only when the pressed button's
	/// clickFlagForResume is set. Local rotation is stored, not world rotation.
	/// </summary>
	public Quaternion lastRotation;
	public Vector3 lastScale;

	public GameObject BrokenTile;   // used to store last broken tile (if any)
	public Vector3 BrokenTilePosition;

	public GUIStyle style;

	public GameObject OTTile1;  // used to store last 2 one time tiles
	public GameObject OTTile2;
	public Vector3 OTTile1Position;
	public Vector3 OTTile2Position;

	/// <summary>
	/// Static, so every instance shares it, and each Start resets it to false.
	/// </summary>
	public static bool particleActive;

	
	Rect reload;

    private InterstitialAd interstitial;

	
	void Start () {

        
		timer = 0;
		isFlopping = false;
		flag = 0;
		speed = 0.3f;
		moves = 0;
		buttonIdForVideo = 0;
		buttonExtraIdForVideo = 0;
        particleActive = false;
		
		reload = new Rect(Screen.width/1.15f,Screen.height/1.15f,Screen.width/8,Screen.height/8);


        try
        {
        }
        catch (System.Exception e) 
        {
            Debug.Log("exception");
        }

        // adCounter is static and grows on every Start. With AdFreq 3, the 3rd, 6th and 9th starts
        // request an interstitial. AdFreq must be nonzero, because integer modulo by zero throws.
        AdFreqClass.adCounter++;
        if (AdFreqClass.adCounter % AdFreqClass.AdFreq == 0 && AdFreqClass.AdNetwork == 0)
        {

            // On any other platform interstitial stays null and no ad is loaded.
            if (Application.platform == RuntimePlatform.Android)
            {
                interstitial = new InterstitialAd("YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID");
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                interstitial = new InterstitialAd("YOUR_IOS_INTERSTITIAL_AD_UNIT_ID");
            }
            // Initialize an InterstitialAd.
            // Create an empty ad request.
            
            AdRequest request = new AdRequest.Builder().Build();
            // Load the interstitial with the request.
            if (interstitial != null)
            {
                interstitial.LoadAd(request);
            }


        }

	}
	
	/// <summary>
	/// Starts at most one roll per frame, and only while idle. FlopCube runs every frame to advance
	/// whichever roll is active.
	/// </summary>
	void Update () {

		// Only bc_up is null-checked, so the other three must be assigned whenever it is, as
		// ButtonsReAssigned does.
		if(flag == 0 && bc_up != null)
		{
			if(bc_up.clicked)
			{
				// A click flagged for resume saves the pre-roll transform and its direction in
				// buttonIdForVideo. An unflagged click only sets buttonExtraIdForVideo and leaves
				// the saved state alone.
				if(bc_up.clickFlagForResume){
					lastPosition = transform.position;
					lastRotation = transform.localRotation;
					lastScale = transform.localScale;

					buttonIdForVideo = 1;
					buttonExtraIdForVideo = 0;

				}
				else
				{
					buttonExtraIdForVideo = 1;
				}
				from_rotation = this.transform.rotation;
				// FromToRotation turns the direction from E1 to the block centre into the
				// direction from E5 to the centre. Premultiplying applies that turn in world space
				// on top of the current rotation.
				to_rotation = Quaternion.FromToRotation(
					this.transform.position - E1.position, this.transform.position - E5.position) * from_rotation;
				
				pivot = (B3.position + B4.position)/2;
				from_position = this.transform.position - pivot;

				// The target centre, stored as an offset from the pivot. For example, with
				// T4.y−B4.y = 2, T4.z−T1.z = 1 and B4.z−B1.z = 1, the y change is (1−2)/2 = −0.5
				// and the z change is 0.5 + 1 = 1.5.
				to_position = new Vector3(this.transform.position.x,
				                          this.transform.position.y + (T4.position.z - T1.position.z - (T4.position.y - B4.position.y))/2,
				                          this.transform.position.z + (B4.position.z - B1.position.z)/2 + (T4.position.y - B4.position.y)/2) - pivot;
				
				flag = 1;
				// Cleared here, so later rolls from this button only set buttonExtraIdForVideo
				// unless the flag is set again.
				bc_up.clickFlagForResume = false;
				moves++;
				
			}
			// One roll a frame: if two handlers are clicked in the same frame, the first one wins.
			else if(bc_down.clicked)
			{
				

				if(bc_down.clickFlagForResume){
					lastPosition = transform.position;
					lastRotation = transform.localRotation;
					lastScale = transform.localScale;

					
					buttonIdForVideo = 2;
					buttonExtraIdForVideo = 0;

				}
				else
				{
					buttonExtraIdForVideo = 2;
				}

				from_rotation = this.transform.rotation;
				to_rotation = Quaternion.FromToRotation(
					this.transform.position - E5.position, this.transform.position - E1.position) * from_rotation;
				
				// Mirror of the up case: the pivot is on the B1–B2 side and the z offset is
				// subtracted instead of added.
				pivot = (B1.position + B2.position)/2;
				from_position = this.transform.position - pivot;

				to_position = new Vector3(this.transform.position.x,
				                          this.transform.position.y + (T4.position.z - T1.position.z - (T4.position.y - B4.position.y))/2,
				                          this.transform.position.z - (B4.position.z - B1.position.z)/2 - (T4.position.y - B4.position.y)/2) - pivot;
				
				flag = 2;
				moves++;
				bc_down.clickFlagForResume = false;
			}
			else if(bc_left.clicked)
			{

				
				if(bc_left.clickFlagForResume){
					lastPosition = transform.position;
					lastRotation = transform.localRotation;
					lastScale = transform.localScale;
					
					buttonIdForVideo = 3;
					buttonExtraIdForVideo = 0;
					
				}
				else
				{
					buttonExtraIdForVideo = 3;
				}

				from_rotation = this.transform.rotation;
				to_rotation = Quaternion.FromToRotation(
					this.transform.position - E5.position, this.transform.position - E2.position) * from_rotation;
				
				pivot = (B2.position + B3.position)/2;
				from_position = this.transform.position - pivot;

				// Left and right rolls use the x extent B1.x−B2.x and the T4–T3 width where up and
				// down use z.
				to_position = new Vector3(this.transform.position.x - (B1.position.x-B2.position.x)/2 - (T4.position.y - B4.position.y)/2,
				                          this.transform.position.y + (T4.position.x - T3.position.x - (T4.position.y - B4.position.y))/2,
				                          this.transform.position.z) - pivot;
				
				flag = 3;
				moves++;
				bc_left.clickFlagForResume = false;
				
				
			}
			else if(bc_right.clicked)
			{


				if(bc_right.clickFlagForResume){
					lastPosition = transform.position;
					lastRotation = transform.localRotation;
					lastScale = transform.localScale;
					
					buttonIdForVideo = 4;
					buttonExtraIdForVideo = 0;
					
				}
				else
				{
					buttonExtraIdForVideo = 4;
				}

				from_rotation = this.transform.rotation;
				to_rotation = Quaternion.FromToRotation(
					this.transform.position - E2.position, this.transform.position - E5.position) * from_rotation;
				
				pivot = (B1.position + B4.position)/2;
				from_position = this.transform.position - pivot;

				to_position = new Vector3(this.transform.position.x + (B1.position.x-B2.position.x)/2 + (T4.position.y - B4.position.y)/2,
				                          this.transform.position.y + (T4.position.x - T3.position.x - (T4.position.y - B4.position.y))/2,
				                          this.transform.position.z) - pivot;
				
				flag = 4;
				moves++;
				bc_right.clickFlagForResume = false;
				
			}
		}


	
		// Runs after the input check, so a roll started this frame already advances by this
		// frame's deltaTime.
		FlopCube();
        // GetKey is true on every frame the key is held, so the load is requested on each such
        // frame. On Android the back button also reports as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            
            Application.LoadLevel(1);
            
        }
	}

	
	/// <summary>
	/// The four branches differ only in which references they cycle. Each uses t = timer/speed,
	/// which Lerp and Slerp clamp to 1, so the overshooting last frame lands exactly on the target.
	/// At 60 fps t reaches 0.5 after about 9 frames, and the roll ends on the frame when timer
	/// first exceeds 0.3, about 18 frames in.
	/// </summary>
	void FlopCube()
	{
		if(flag == 1)
		{
			timer += Time.deltaTime;
			transform.rotation = Quaternion.Lerp(from_rotation, to_rotation, timer * (1.0f/speed));
			transform.position = Vector3.Slerp(from_position, to_position, timer * (1.0f/speed)) + pivot;
			if (timer > speed)
			{
				timer = 0;
				
				// Renames references in four-cycles (B1 takes B4, B4 takes T4, T4 takes T1, T1
				// takes the old B1), so the next roll computes its pivot and targets from the
				// markers' new arrangement.
				Temp_Trans = B1;
				B1 = B4;
				B4 = T4;
				T4 = T1;
				T1 = Temp_Trans;
				
				Temp_Trans = B2;
				B2 = B3;
				B3 = T3;
				T3 = T2;
				T2 = Temp_Trans;
				
				Temp_Trans = E1;
				E1 = E6;
				E6 = E3;
				E3 = E5;
				E5 = Temp_Trans;
				
				AlignBlock();
			}
		}
		
		if(flag == 2)
		{
			timer += Time.deltaTime;
			transform.rotation = Quaternion.Lerp(from_rotation, to_rotation, timer * (1.0f/speed));
			transform.position = Vector3.Slerp(from_position, to_position, timer * (1.0f/speed)) + pivot;
			if (timer > speed)
			{
				timer = 0;
				
				// Exact inverse of the up cycle, so an up roll followed by a down roll restores
				// every reference.
				Temp_Trans = B1;
				B1 = T1;
				T1 = T4;
				T4 = B4;
				B4 = Temp_Trans;
				
				
				Temp_Trans = B2;
				B2 = T2;
				T2 = T3;
				T3 = B3;
				B3 = Temp_Trans;
				
				Temp_Trans = E1;
				E1 = E5;
				E5 = E3;
				E3 = E6;
				E6 = Temp_Trans;
				
				AlignBlock();
			}
		}
		
		if(flag == 3)
		{
			timer += Time.deltaTime;
			transform.rotation = Quaternion.Lerp(from_rotation, to_rotation, timer * (1.0f/speed));
			transform.position = Vector3.Slerp(from_position, to_position, timer * (1.0f/speed)) + pivot;
			if (timer > speed)
			{
				timer = 0;
				
				// Side rolls cycle B1, B2, T2, T1 and B4, B3, T3, T4 and rotate E2, E5, E4, E6,
				// leaving E1 and E3 in place.
				Temp_Trans = B1;
				B1 = B2;
				B2 = T2;
				T2 = T1;
				T1 = Temp_Trans;
				
				Temp_Trans = B4;
				B4 = B3;
				B3 = T3;
				T3 = T4;
				T4 = Temp_Trans;
				
				Temp_Trans = E2;
				E2 = E5;
				E5 = E4;
				E4 = E6;
				E6 = Temp_Trans;
				
				AlignBlock();
			}
		}
		
		if(flag == 4)
		{
			timer += Time.deltaTime;
			transform.rotation = Quaternion.Lerp(from_rotation, to_rotation, timer * (1.0f/speed));
			transform.position = Vector3.Slerp(from_position, to_position, timer * (1.0f/speed)) + pivot;
			if (timer > speed)
			{
				timer = 0;
				
				// Inverse of the left cycle.
				Temp_Trans = B1;
				B1 = T1;
				T1 = T2;
				T2 = B2;
				B2 = Temp_Trans;
				
				Temp_Trans = B4;
				B4 = T4;
				T4 = T3;
				T3 = B3;
				B3 = Temp_Trans;
				
				Temp_Trans = E2;
				E2 = E6;
				E6 = E4;
				E4 = E5;
				E5 = Temp_Trans;


				AlignBlock();
			}
		}
		
	}
	
	
	/// <summary>
	/// Snaps each Euler angle to the nearest multiple of 90 to remove drift from frame-step
	/// interpolation, so 89.6 becomes 90 and 181 becomes 180. It then marks the block idle and
	/// clears all four clicks, which discards presses made during the roll.
	/// </summary>
	void AlignBlock()
	{
		
		Vector3 euler_angles = transform.eulerAngles;
		euler_angles.x = 90 * Mathf.RoundToInt(euler_angles.x / 90);
		euler_angles.y = 90 * Mathf.RoundToInt(euler_angles.y / 90);
		euler_angles.z = 90 * Mathf.RoundToInt(euler_angles.z / 90);
		transform.eulerAngles = euler_angles;
		
		flag = 0;
		bc_up.clicked = false;
		bc_down.clicked = false;
		bc_left.clicked = false;
		bc_right.clicked = false;
	}



	void OnGUI(){
		
	}

    /// <summary>
    /// Applies the inverse of roll id's reference cycle: id 1 uses the down cycle, 2 the up cycle,
    /// 3 the right and 4 the left. Afterwards the names match the block as it was before that roll,
    /// and pivot and targets are computed as for the opposite roll. It neither sets flag nor writes
    /// the transform.
    /// </summary>
    public void RestoreCubeAfterVideo(int id)
    {

        switch (id)
        {
            case 1:
                from_rotation = this.transform.rotation;
                to_rotation = Quaternion.FromToRotation(
                    this.transform.position - E5.position, this.transform.position - E1.position) * from_rotation;

                pivot = (B1.position + B2.position) / 2;
                from_position = this.transform.position - pivot;

                to_position = new Vector3(this.transform.position.x,
                                          this.transform.position.y + (T4.position.z - T1.position.z - (T4.position.y - B4.position.y)) / 2,
                                          this.transform.position.z - (B4.position.z - B1.position.z) / 2 - (T4.position.y - B4.position.y) / 2) - pivot;



                Temp_Trans = B1;
                B1 = T1;
                T1 = T4;
                T4 = B4;
                B4 = Temp_Trans;


                Temp_Trans = B2;
                B2 = T2;
                T2 = T3;
                T3 = B3;
                B3 = Temp_Trans;

                Temp_Trans = E1;
                E1 = E5;
                E5 = E3;
                E3 = E6;
                E6 = Temp_Trans;

                break;
            case 2:
                from_rotation = this.transform.rotation;
                to_rotation = Quaternion.FromToRotation(
                this.transform.position - E1.position, this.transform.position - E5.position) * from_rotation;

                pivot = (B3.position + B4.position) / 2;
                from_position = this.transform.position - pivot;

                to_position = new Vector3(this.transform.position.x,
                                            this.transform.position.y + (T4.position.z - T1.position.z - (T4.position.y - B4.position.y)) / 2,
                                              this.transform.position.z + (B4.position.z - B1.position.z) / 2 + (T4.position.y - B4.position.y) / 2) - pivot;

                Temp_Trans = B1;
                B1 = B4;
                B4 = T4;
                T4 = T1;
                T1 = Temp_Trans;

                Temp_Trans = B2;
                B2 = B3;
                B3 = T3;
                T3 = T2;
                T2 = Temp_Trans;

                Temp_Trans = E1;
                E1 = E6;
                E6 = E3;
                E3 = E5;
                E5 = Temp_Trans;

                break;
            case 3:
                from_rotation = this.transform.rotation;
                to_rotation = Quaternion.FromToRotation(
                    this.transform.position - E2.position, this.transform.position - E5.position) * from_rotation;
					
					pivot = (B1.position + B4.position)/2;
					from_position = this.transform.position - pivot;
					
					to_position = new Vector3(this.transform.position.x + (B1.position.x-B2.position.x)/2 + (T4.position.y - B4.position.y)/2,
					                          this.transform.position.y + (T4.position.x - T3.position.x - (T4.position.y - B4.position.y))/2,
					                          this.transform.position.z) - pivot;
					
					Temp_Trans = B1;
					B1 = T1;
					T1 = T2;
					T2 = B2;
					B2 = Temp_Trans;
					
					Temp_Trans = B4;
					B4 = T4;
					T4 = T3;
					T3 = B3;
					B3 = Temp_Trans;
					
					Temp_Trans = E2;
					E2 = E6;
					E6 = E4;
					E4 = E5;
					E5 = Temp_Trans;


				break;
			case 4:
				from_rotation = this.transform.rotation;
				to_rotation = Quaternion.FromToRotation(
						this.transform.position - E5.position, this.transform.position - E2.position) * from_rotation;

					pivot = (B2.position + B3.position)/2;
					from_position = this.transform.position - pivot;
					
					to_position = new Vector3(this.transform.position.x - (B1.position.x-B2.position.x)/2 - (T4.position.y - B4.position.y)/2,
					                          this.transform.position.y + (T4.position.x - T3.position.x - (T4.position.y - B4.position.y))/2,
					                          this.transform.position.z) - pivot;
					
					Temp_Trans = B1;
					B1 = B2;
					B2 = T2;
					T2 = T1;
					T1 = Temp_Trans;
					
					Temp_Trans = B4;
					B4 = B3;
					B3 = T3;
					T3 = T4;
					T4 = Temp_Trans;
					
					Temp_Trans = E2;
					E2 = E5;
					E5 = E4;
					E4 = E6;
					E6 = Temp_Trans;


				break;
				}


        // Clears the record of the last unflagged roll. buttonIdForVideo is left unchanged.
        buttonExtraIdForVideo = 0;


    }

    public void LastBrokenTile(GameObject go, Vector3 position)          // registers the last broken tile if any
    {
        // Overwrites any earlier registration, so only the most recent tile is kept.
        BrokenTile = go;
        BrokenTilePosition = position;
    }

    public void RegisterOneTimeTile(GameObject go, Vector3 position)           // registers last two one time tiles if any
    {
        // Fills the first empty slot and ignores further tiles while both slots are occupied. A
        // slot also counts as empty once its GameObject is destroyed, because Unity's == null is
        // true for destroyed objects.
        if (OTTile1 == null)
        {
            OTTile1 = go;
            OTTile1Position = position;
        }
        else if (OTTile2 == null)
        {
            OTTile2 = go;
            OTTile2Position = position;
        }
    }

    public void FlushOneTimeTile()
    {
        // Only the references are cleared. The stored positions remain until they are overwritten.
        OTTile1 = null;
        OTTile2 = null;
    }

    public void ButtonsReAssigned(Camera cam)
    {

        // The first camera needs an exact name match and the others a substring match, tested in
        // order. A name containing both 2 and 3 gets the second mapping, and a name matching none
        // keeps the current mapping.
        if (cam.name == "Camera 1")
        {
            bc_up = UpButton.GetComponent<ButtonClicked>();
            bc_down = DownButton.GetComponent<ButtonClicked>();
            bc_left = LeftButton.GetComponent<ButtonClicked>();
            bc_right = RightButton.GetComponent<ButtonClicked>();
        }
        else if (cam.name.Contains("2"))
        {
            // Rotated mapping: the Right button drives the up roll, Left the down roll, Up the
            // left roll and Down the right roll.
            bc_up = RightButton.GetComponent<ButtonClicked>();
            bc_down = LeftButton.GetComponent<ButtonClicked>();
            bc_left = UpButton.GetComponent<ButtonClicked>();
            bc_right = DownButton.GetComponent<ButtonClicked>();
        }
        else if (cam.name.Contains("3"))
        {
            bc_up = DownButton.GetComponent<ButtonClicked>();
            bc_down = UpButton.GetComponent<ButtonClicked>();
            bc_left = RightButton.GetComponent<ButtonClicked>();
            bc_right = LeftButton.GetComponent<ButtonClicked>();
        }
        else if (cam.name.Contains("4"))
        {
            bc_up = LeftButton.GetComponent<ButtonClicked>();
            bc_down = RightButton.GetComponent<ButtonClicked>();
            bc_left = DownButton.GetComponent<ButtonClicked>();
            bc_right = UpButton.GetComponent<ButtonClicked>();
        }


    }

    /// <summary>
    /// Delegates to the AdManager component on this same GameObject, which must be present or the
    /// call throws.
    /// </summary>
    public void showInterstitial()
    {
        this.gameObject.GetComponent<AdManager>().showInterstitial();
    }
}

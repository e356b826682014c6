/*
 * Each frame, casts 1-unit rays down from two points on the player to see which end rests on a
 * tile. When exactly one point is over a tile whose name contains Spring, the direction from that
 * point to the other tells which way the cube lies. If MoveCubie.flag is 0, it presses the
 * matching move button and plays the error clip. SpringFlag records whether the cube sits on a
 * spring without standing upright, and ButtonClicked reads it to ignore presses.
 */
using UnityEngine;

public class BoxSpring : MonoBehaviour {

	// hit point of the ray casts
	public Transform UpperSpringCast;
	public Transform LowerSpringCast;
	
	// Variables to store current collider
	private RaycastHit hitTileLower;
	private RaycastHit hitLowerForward;
	private RaycastHit hitLowerBackward;
	private RaycastHit hitLowerLeft;
	private RaycastHit hitLowerRight;

	private RaycastHit hitTileUpper;
	private RaycastHit hitUpperForward;
	private RaycastHit hitUpperBackward;
	private RaycastHit hitUpperLeft;
	private RaycastHit hitUpperRight;


	//For script references
	private MoveCubie mc;
	/// <summary>
	/// True only while a grounded point is on a Spring and the cube is not within 5 degrees of
	/// upright. Every other case clears it.
	/// </summary>
	public bool SpringFlag;


	// Use this for initialization
	void Start () {
		mc = gameObject.GetComponent <MoveCubie> ();
		SpringFlag = false;
	}


	// Update is called once per frame
	void Update ()
	{
		// Exactly one of the two points must have a collider within 1 unit below. That point is
		// the grounded end, and the vector from it to the other point gives the lying direction.
		if (Physics.Raycast (LowerSpringCast.position, -Vector3.up, out hitTileLower, 1.0f) && (Physics.Raycast (UpperSpringCast.position, -Vector3.up, out hitTileUpper, 1.0f) == false)) 
		{
			if (hitTileLower.collider.name.Contains("Spring")) 
			{
				// A spring pushes a move only while MoveCubie.flag is 0.
				if (mc.flag == 0) 
				{
					// Example: lower at (0,0,0) and upper at (1,0,0) give an angle of 0 to
					// Vector3.right, so bc_right is pressed as if clicked. Forward maps to bc_up
					// and back maps to bc_down. The 5-degree tolerance absorbs small position
					// drift.
					if(Vector3.Angle(UpperSpringCast.position - LowerSpringCast.position,  Vector3.right) <5f)
					{
						mc.bc_right.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(UpperSpringCast.position - LowerSpringCast.position,  Vector3.forward) <5f)
					{
						mc.bc_up.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(UpperSpringCast.position - LowerSpringCast.position,  Vector3.left) <5f)
					{
						mc.bc_left.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(UpperSpringCast.position - LowerSpringCast.position,  Vector3.back) <5f)
					{
						mc.bc_down.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					SpringFlag=false;
				}
				// This if/else always runs after the block above, so its value is the one that
				// stands. The result is true whenever the grounded end is on a spring and the cube
				// is not upright.
				if(Vector3.Angle(UpperSpringCast.position - LowerSpringCast.position,  Vector3.up) <5f)
				{
					SpringFlag = false;
				}
				else
				{
					SpringFlag = true;
				}
			}
			// Tested after the Spring check, so a name containing both Spring and Cube still ends
			// with SpringFlag false.
			if(hitTileLower.collider.name.Contains("Cube"))
			{
				SpringFlag = false;
			}
		} 
		//UPPER

		else if (Physics.Raycast (UpperSpringCast.position, -Vector3.up, out hitTileUpper, 1.0f) && (Physics.Raycast (LowerSpringCast.position, -Vector3.up, out hitTileLower, 1.0f) == false)) 
		{
			if (hitTileUpper.collider.name.Contains("Spring")) 
			{
				if (mc.flag == 0) 
				{
					if(Vector3.Angle(LowerSpringCast.position - UpperSpringCast.position,  Vector3.right) <5f)
					{
						mc.bc_right.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(LowerSpringCast.position - UpperSpringCast.position,  Vector3.forward) <5f)
					{
						mc.bc_up.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(LowerSpringCast.position - UpperSpringCast.position,  Vector3.left) <5f)
					{
						mc.bc_left.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					
					if(Vector3.Angle(LowerSpringCast.position - UpperSpringCast.position,  Vector3.back) <5f)
					{
						mc.bc_down.clicked = true;
						GameObject.Find ("Sound").GetComponent<SoundNew>().PlayErrorClip();
					}
					SpringFlag = false;
				}
				if(Vector3.Angle(LowerSpringCast.position - UpperSpringCast.position,  Vector3.up) <5f)
				{
					SpringFlag = false;
				}
				else
				{
					SpringFlag = true;
				}
			}
			if( hitTileUpper.collider.name.Contains("Cube"))
			{
				SpringFlag = false;
			}
		} 
		else 
		{
			SpringFlag = false;
		}
		
		
	}



	
}

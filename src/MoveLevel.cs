/*
 * Slides three menu pages sideways, five units apart, so that the chosen page sits at x = 0. A
 * click sets one of four flags on the clicked button's own instance, using the button's name and
 * its parent's name. While a flag is set, Update hides every button, switches off their parents'
 * BoxColliders and issues iTween moves each frame. The tween on panel3 calls back into an Enable
 * method, which clears the flag and restores all buttons and colliders, so input stays blocked for
 * the whole one-second slide.
 */
using UnityEngine;

public class MoveLevel : MonoBehaviour {

	/// <summary>
	/// The three pages. Only their x positions change, to -5, 0, 5 or 10 depending on the
	/// transition.
	/// </summary>
	public GameObject panel1;
	public GameObject panel2;
	public GameObject panel3;
	/// <summary>
	/// Each button's parent is expected to carry a BoxCollider, which is toggled along with the
	/// button itself.
	/// </summary>
	public GameObject nextbutton1;
	public GameObject nextbutton2;
	public GameObject backbutton2;
	public GameObject backbutton3;

	/// <summary>
	/// next1 goes from the first page to the second, next2 from the second to the third, back1 from
	/// the second to the first, and back2 from the third to the second. Each flag stays true until
	/// its callback clears it.
	/// </summary>
	private bool next1 = false;
	private bool next2 = false;
	private bool back1 = false;
	private bool back2 = false;

	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
	
		// Centres panel2 by moving panel1 to -5 and panel3 to 5. Only panel3's tween names a
		// callback, so EnableNextButton1 runs when that move ends.
		if(next1)
		{
			//Disable all buttons
			nextbutton1.SetActive(false);
			nextbutton2.SetActive(false);
			backbutton2.SetActive(false);
			backbutton3.SetActive(false);

			//Disable all colliders
			nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;

			iTween.MoveTo(panel1, iTween.Hash("position", new Vector3(-5.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel2, iTween.Hash("position", new Vector3(0.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel3, iTween.Hash("position", new Vector3(5.0f,0,0), "time", 1.0f, "oncomplete", "EnableNextButton1", "oncompletetarget", this.gameObject));
		}
		// Centres panel3 by moving panel2 to -5. panel1 is not moved and stays at -5, where next1
		// left it.
		if(next2)
		{
			//Disable all buttons
			nextbutton1.SetActive(false);
			nextbutton2.SetActive(false);
			backbutton2.SetActive(false);
			backbutton3.SetActive(false);

			//Disable all colliders
			nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;

			iTween.MoveTo(panel2, iTween.Hash("position", new Vector3(-5.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel3, iTween.Hash("position", new Vector3(0.0f,0,0), "time", 1.0f, "oncomplete", "EnableNextButton2", "oncompletetarget", this.gameObject));
		}
		// Reverses next1: panel1 returns to 0, panel2 to 5 and panel3 to 10, which keeps the
		// five-unit spacing.
		if(back1)
		{
			//Disable all buttons
			nextbutton1.SetActive(false);
			nextbutton2.SetActive(false);
			backbutton2.SetActive(false);
			backbutton3.SetActive(false);

			//Disable all colliders
			nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;

			iTween.MoveTo(panel1, iTween.Hash("position", new Vector3(0.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel2, iTween.Hash("position", new Vector3(5.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel3, iTween.Hash("position", new Vector3(10.0f,0,0), "time", 1.0f, "oncomplete", "EnableBackButton1", "oncompletetarget", this.gameObject));
		}
		// Reverses next2: panel2 returns to 0 and panel3 to 5, with panel1 left where it is.
		if(back2)
		{
			//Disable all buttons
			nextbutton1.SetActive(false);
			nextbutton2.SetActive(false);
			backbutton2.SetActive(false);
			backbutton3.SetActive(false);

			//Disable all colliders
			nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;

			iTween.MoveTo(panel2, iTween.Hash("position", new Vector3(0.0f,0,0), "time", 1.0f));
			iTween.MoveTo(panel3, iTween.Hash("position", new Vector3(5.0f,0,0), "time", 1.0f, "oncomplete", "EnableBackButton2", "oncompletetarget", this.gameObject));
		}
	}

	/// <summary>
	/// An object named Next sets next1 under parent Panel and next2 under Panel1. Any other name
	/// counts as a back button, setting back1 under Panel1 and back2 under Panel2. Other parent
	/// names set nothing.
	/// </summary>
	void OnClick()
	{
		if(this.gameObject.name.Equals("Next"))
		{
			if(this.gameObject.transform.parent.name.Equals("Panel"))
			{
				next1=true;
			}

			if(this.gameObject.transform.parent.name.Equals("Panel1"))
			{
				next2=true;
			}
		}
		else
		{
			if(this.gameObject.transform.parent.name.Equals("Panel1"))
			{
				back1=true;
			}

			if(this.gameObject.transform.parent.name.Equals("Panel2"))
			{
				back2=true;
			}
		}

	}

	/// <summary>
	/// This is the oncomplete target of the next1 slide. Clearing next1 stops Update from issuing
	/// further moves, and then every button and parent collider is switched back on.
	/// </summary>
	void EnableNextButton1()
	{
		next1=false;

		//Activate all buttons
		nextbutton1.SetActive(true);
		nextbutton2.SetActive(true);
		backbutton2.SetActive(true);
		backbutton3.SetActive(true);

		//Activate all colliders
		nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Ends the next2 slide in the same way.
	/// </summary>
	void EnableNextButton2()
	{
		next2=false;

		//Activate all buttons
		nextbutton1.SetActive(true);
		nextbutton2.SetActive(true);
		backbutton2.SetActive(true);
		backbutton3.SetActive(true);

		//Activate all colliders
		nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Ends the back1 slide in the same way.
	/// </summary>
	void EnableBackButton1()
	{
		back1=false;

		//Activate all buttons
		nextbutton1.SetActive(true);
		nextbutton2.SetActive(true);
		backbutton2.SetActive(true);
		backbutton3.SetActive(true);
		
		//Activate all colliders
		nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Ends the back2 slide in the same way.
	/// </summary>
	void EnableBackButton2()
	{
		back2=false;

		//Activate all buttons
		nextbutton1.SetActive(true);
		nextbutton2.SetActive(true);
		backbutton2.SetActive(true);
		backbutton3.SetActive(true);
		
		//Activate all colliders
		nextbutton1.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		nextbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton2.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
		backbutton3.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}

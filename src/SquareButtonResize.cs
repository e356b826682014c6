using UnityEngine;

public class SquareButtonResize : MonoBehaviour {

	public float width;
	BoxCollider collider;
	// Use this for initialization
	void Start () {
		
		collider = transform.parent.GetComponent<BoxCollider>();

	}
	
	// Update is called once per frame
	void Update () {
		// Scale follows the screen width: with width 10 on a 1080-pixel screen, it is 108. Only
		// objects named "Background" resize the parent collider.
		transform.localScale = new Vector3(Screen.width/width,Screen.width/width,1);
		if(collider != null && transform.name.Contains("Background"))
			collider.size = new Vector3(Screen.width/width,Screen.width/width,1);
	}
}

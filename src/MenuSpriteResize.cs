using UnityEngine;

public class MenuSpriteResize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Tracks screen size each frame; a 1080-pixel-wide screen gives an x scale of about 502.
		transform.localScale = new Vector3(Screen.width/2.15f,Screen.height/1.9f,1);
	}
}

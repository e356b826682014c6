/*
 * Scales the object once at Start by screen size divided by width and height.
 */
using UnityEngine;

public class LevelMovesResize : MonoBehaviour {

	public float width;
	public float height;

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3 (Screen.width/width, Screen.height/height, 1);
	}
}

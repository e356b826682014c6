/*
 * Scales this object once at start to the screen size divided by width and height, and gives the
 * parent's BoxCollider the same size. Example: a 1920-pixel-wide screen with width 10 gives an x
 * scale of 192.
 */
using UnityEngine;

public class ButtonLevelResize : MonoBehaviour {

    public float width, height;
    BoxCollider collider;
	// Use this for initialization
	void Start () {
		collider = transform.parent.GetComponent<BoxCollider>();
        transform.localScale = new Vector3(Screen.width / width, Screen.height / height, 1);
        if (collider != null)
        {
            collider.size = new Vector3(Screen.width / width, Screen.height / height, 1);
        }
    }

	
	
}

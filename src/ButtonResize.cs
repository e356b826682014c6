/*
 * Rescales every frame to the screen size divided by width and height, so it follows resolution
 * changes. The parent's BoxCollider is resized only when this object's name contains Background.
 */
using UnityEngine;

public class ButtonResize : MonoBehaviour {

    public float width, height;
    BoxCollider collider;

    // Use this for initialization
    void Start () {
        collider = transform.parent.GetComponent<BoxCollider>();
    }
	
	// Update is called once per frame
	void Update () {

           // width and height must be nonzero; float division by zero would give an infinite
           // scale.
           transform.localScale = new Vector3(Screen.width / width, Screen.height / height, 1);
        if ((collider != null)&&(transform.name.Contains("Background")))
        {
            collider.size = new Vector3(Screen.width / width, Screen.height / height, 1);
        }
    }
}

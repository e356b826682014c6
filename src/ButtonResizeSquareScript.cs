using UnityEngine;

public class ButtonResizeSquareScript : MonoBehaviour {


    public float width;
    BoxCollider collider;
    public bool doNotUpdate; // this flag is to supress the updating of the settings buutton if it goes off the screen after pause;
	// Use this for initialization
	void Start () {
        collider = transform.parent.GetComponent<BoxCollider>();
        transform.localScale = new Vector3(Screen.width / width, Screen.width / width, 1);
        if ((collider != null) && (transform.name.Contains("Background")))
        {
            collider.size = new Vector3(Screen.width / width, Screen.width / width, 1);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!doNotUpdate)
        {
            transform.localScale = new Vector3(Screen.width / width, Screen.width / width, 1);
            if ((collider != null) && (transform.name.Contains("Background")))
            {
                collider.size = new Vector3(Screen.width / width, Screen.width / width, 1);
            }
        }
    }
}

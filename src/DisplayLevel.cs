/*
 * Keeps a label showing the level number across scene loads, and a duplicate found at Start
 * destroys its own ancestor hierarchy. Scenes 0 and 1 show nothing, and scene 2 reads as Level :
 * 1.
 */
using UnityEngine;

public class DisplayLevel : MonoBehaviour {
	UILabel levellabel;
	// Use this for initialization
	void Start () {

		DisplayLevel[] objs = FindObjectsOfType<DisplayLevel> ();
		if (objs.Length > 1) {
			Destroy(transform.parent.parent.parent.parent.gameObject);
		}
		
		DontDestroyOnLoad(GameObject.Find("Display Level"));
		levellabel = this.gameObject.GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 0 || Application.loadedLevel == 1) {
			levellabel.text = string.Empty;		
		} else {
			levellabel.text = "Level : " + (Application.loadedLevel-1);		
		}
	}
}

using UnityEngine;

public class NoticeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Removes the whole parent notice, this button included.
		Destroy(transform.parent.gameObject);
	}
}

using UnityEngine;

public class MoreButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
	
		// On Android, the market: scheme opens the store app's search for this publisher.
		Application.OpenURL("market://search?q=pub:Example Studio");

	}
}

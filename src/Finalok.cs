using UnityEngine;

public class Finalok : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// NGUI click handler that returns to scene 1.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel(1);
	}
}

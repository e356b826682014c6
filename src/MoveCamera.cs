using UnityEngine;

public class MoveCamera : MonoBehaviour {

	public Transform Box;
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Re-aims at Box every frame; only the up hint's direction matters, not its length.
		transform.LookAt(Box,new Vector3(0,15.47f,0));
	}
}

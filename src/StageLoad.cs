/*
 * Plays the level's opening as a coroutine: every object tagged Tiles drops to y = -1, started
 * 0.05 seconds apart, and then Box glides to the origin. Three seconds later, levelLoaded turns
 * true, and Controls appears unless CameraSwitching is fading in or in camera selection mode.
 */
using UnityEngine;
using System.Collections;

public class StageLoad : MonoBehaviour {

	public Transform Box;
	GameObject[] SimpleTiles;
	public Transform Controls;
	public bool levelLoaded;
	CameraSwitching cameraSwitchOb;

	IEnumerator Start ()
	{
		levelLoaded = false;
		Initialize ();
		SimpleTiles = GameObject.FindGameObjectsWithTag ("Tiles");
		for (int i = 0; i < SimpleTiles.Length; i++) {
			// Each tile keeps its x and z and takes two seconds to land.
			iTween.MoveTo (SimpleTiles [i].gameObject, new Vector3 (SimpleTiles [i].transform.position.x, -1.0f, SimpleTiles [i].transform.position.z), 2f);
			yield return new WaitForSeconds (.05f);
		}
		iTween.MoveTo (Box.gameObject, Vector3.zero, 3f);

		yield return new WaitForSeconds (3);
		levelLoaded = true;

		cameraSwitchOb = FindObjectOfType<CameraSwitching> ();

		if (!cameraSwitchOb.CameraFadeInAnimation && !cameraSwitchOb.IsInCameraSelectionMode)
			Controls.gameObject.SetActive (true);
	}

	void Update ()
	{

	}

	public void Initialize ()
	{
	}

	public void PlayAVideo (string zoneID)
	{
	}

	private void OnVideoFinished ()
	{
		Debug.Log ("On Video Finished");
	}

}

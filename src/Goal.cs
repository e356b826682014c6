/*
 * Finishes the level once an upward raycast from the goal hits both a TopCollider and a
 * BottomCollider, with both flags rebuilt every frame. On the first such frame it plays the goal
 * sound, spawns particles, hides the controls and camera views, and saves the best move count and
 * unlocked level to PlayerPrefs. Two seconds later it requests an interstitial and shows the
 * next-stage menu once.
 */
using UnityEngine;

public class Goal : MonoBehaviour {

	RaycastHit[] hits;
	int i;
	public bool topPlaneCollider = false;
	public bool bottomPlaneCollider = false;

	public Transform HelixParticle;

	bool initiated;

	bool isDisplayed;

	MoveCubie cubeScript;

	int current_level;

	public Transform Next_Stage_Menu;

	float timer;
	float targetTime;

	public Transform Controls;

	// Use this for initialization
	void Start () {
		initiated = false;
		cubeScript = GameObject.FindWithTag("Player").GetComponent<MoveCubie> ();
		current_level = Application.loadedLevel - 1;
		isDisplayed = false;
		targetTime = 2f;
	}
	
	// Update is called once per frame
	void Update () { 
		topPlaneCollider = false;
		bottomPlaneCollider = false;
		hits = Physics.RaycastAll (transform.position, Vector3.up, Mathf.Infinity);

		for (i=0; i < hits.Length; i++) {
			RaycastHit hit = hits[i];
			if (hit.collider.name.Contains("TopCollider"))
			{
				topPlaneCollider = true;
			}
			if (hit.collider.name.Contains("BottomCollider"))
			{
				bottomPlaneCollider = true;
			}
		}

		if (topPlaneCollider && bottomPlaneCollider && !initiated) {
			GameObject.Find("Sound").GetComponent<SoundNew>().PlayGoalClip();
			Instantiate(HelixParticle, transform.position, Quaternion.identity);
			Instantiate(HelixParticle, transform.position, Quaternion.identity);
			Instantiate(HelixParticle, transform.position, Quaternion.identity);
			initiated = true;
			isDisplayed = true;
			Controls.gameObject.SetActive(false);
			FindObjectOfType<CameraFourViewScript>().transform.parent.parent.parent.parent.gameObject.SetActive(false);

			// Set next level to play... If level unlocked, then player will play it
			// set moves used to solve
			if (PlayerPrefs.GetInt("level_" + current_level, 0) != 0 ) {
				// Only a lower move count replaces a stored best, and a stored 0 counts as no
				// score, which the else branch always overwrites.
				if (cubeScript.moves < PlayerPrefs.GetInt("level_" + current_level, 0)){
					PlayerPrefs.SetInt("level_" + current_level, cubeScript.moves);
				}
			}else {
				PlayerPrefs.SetInt("level_" + current_level, cubeScript.moves);
			}

			// Solving level 3 with 3 stored raises current_level to 4, while replaying an earlier
			// level leaves it unchanged.
			if (PlayerPrefs.GetInt("current_level",1) <= current_level) {
				PlayerPrefs.SetInt("current_level", current_level+1);
			}
		}
		if (initiated && isDisplayed) {
			timer += Time.deltaTime;
			if (targetTime < timer) {
				FindObjectOfType<MoveCubie>().showInterstitial();
				Next_Stage_Menu.gameObject.SetActive(true);
				isDisplayed = false;

			}	
		}
	}
}

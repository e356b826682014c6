/*
 * Shows either the stored best score or the live move count in a label, chosen by the object's
 * name and refreshed every frame.
 */
using UnityEngine;

public class SetLabel : MonoBehaviour {

	private MoveCubie CubieScript;
	private bool bestScore;
	private bool currentScore;

	private UILabel label;
	// Use this for initialization
	void Start () {
	
		CubieScript = GameObject.FindWithTag("Player").GetComponent<MoveCubie>();
		label = this.GetComponent<UILabel>();
		if(transform.name.Contains("Best"))
		{
			bestScore=true;
		}
		if (transform.name.Contains("Moves"))
		{
			currentScore=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bestScore)
		{
			// The key is the scene index minus one, so scene 3 reads level_2.
			label.text = string.Empty + PlayerPrefs.GetInt("level_"+ (Application.loadedLevel - 1),0);
		}

		if (currentScore) 
		{
			label.text = (CubieScript.moves) + string.Empty;
		}
	}
}

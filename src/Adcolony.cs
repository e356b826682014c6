/*
 * Sets flag once more than three seconds have passed; only Start clears it.
 */
using UnityEngine;

public class Adcolony : MonoBehaviour {
	
	private float timer;
	private float targetTime ;
	public bool flag;
	void Start () {
		timer = 0;
		targetTime = 3;
		flag = false;
	}

	void Update () {
		timer += Time.deltaTime;
		if (targetTime < timer){
			flag = true;
			timer = 0;
		}
	}
}

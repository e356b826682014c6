/*
 * Loads scene build index 1 whenever this object's OnClick message fires.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour 
{
	void OnClick()
	{
		
		
		Application.LoadLevel(1);
		
		
	}
}

/*
 * Marks a move button as pressed by setting clicked, through either the OnClick coroutine or
 * TouchClick. Both paths first call MoveCubie.FlushOneTimeTile, and both skip the press while
 * BoxSpring.SpringFlag is true. clicked stays set for other code to consume. clickFlagForResume
 * drops again one frame later in OnClick but stays set after TouchClick.
 */
using UnityEngine;
using System.Collections;

public class ButtonClicked : MonoBehaviour 
{
	public bool clicked;
	public bool clickFlagForResume;
	private BoxSpring boxspringscript;
	private MoveCubie moveCubieScript;
	void Start () 
	{
		clicked = false;
        try
        {
            boxspringscript = GameObject.FindWithTag("Player").GetComponent<BoxSpring>();
            moveCubieScript = GameObject.FindWithTag("Player").GetComponent<MoveCubie>();
        }
        catch (UnityException e)
        {
            boxspringscript = null;
        }
		
	}
    void LateUpdate ()
    {
    }
        
	public IEnumerator OnClick ()
	{
				moveCubieScript.FlushOneTimeTile();
				if (boxspringscript != null) {
						if (boxspringscript.SpringFlag == false) {
								clicked = true;
								clickFlagForResume = true;
								// WaitForSeconds(0) resumes on a later frame, so
								// clickFlagForResume is true for about one frame.
								yield return new WaitForSeconds(0);
								clickFlagForResume = false;
						}
				} else {
						clicked = true;
						clickFlagForResume = true;
						yield return new WaitForSeconds(0);
						clickFlagForResume =false;
				}
		}
	public void TouchClick(){
		moveCubieScript.FlushOneTimeTile();
		if (boxspringscript != null) {
			if (boxspringscript.SpringFlag == false) {
				clicked = true;
				clickFlagForResume = true;
			}
		} else {
			clicked = true;
			clickFlagForResume = true;
		}
	}

}

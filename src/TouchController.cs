/*
 * Swipe input stands in for the on-screen direction buttons when the saved "button" preference is
 * 0. Start reads that preference, registers four TouchKit swipe recognizers, one per direction,
 * and pairs each direction with a child ButtonClicked found by name. A swipe then calls that
 * button's TouchClick, so swipes and taps share one code path. In any other preference mode no
 * recognizers are created and the flag stays false.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
    private TKSwipeRecognizer leftSwipeRecog;
    private TKSwipeRecognizer rightSwipeRecog;
    private TKSwipeRecognizer upSwipeRecog;
    private TKSwipeRecognizer downSwipeRecog;

    private ButtonClicked button_up;
    private ButtonClicked button_down;
    private ButtonClicked button_left;
    private ButtonClicked button_right;

    /// <summary>
    /// Set once in Start and read by every swipe handler when a swipe fires.
    /// </summary>
    private bool isTouchEnabled;

    void Start()
    {
        // GetInt returns 0 when the key was never saved, so touch mode is the default.
        if (PlayerPrefs.GetInt("button") == 0)
        {

            isTouchEnabled = true;

            // The handlers read the button fields only when a swipe fires, so filling those fields
            // after registration below still works.
            TouchSetUp();
            // GetComponentInChildren searches this object and its children and returns only the
            // first match.
            this.gameObject.GetComponentInChildren<UICamera>().enabled = false;
            this.gameObject.GetComponentInChildren<Camera>().enabled = false;

            ButtonClicked[] buttons = this.gameObject.GetComponentsInChildren<ButtonClicked>();

            for (int i = 0; i < buttons.Length; i++)
            {

                // The else-if order means a name matching several words takes the first branch,
                // and the match is case-sensitive. A button matching no word is ignored, and a
                // direction with no match keeps a null field.
                if (buttons[i].name.Contains("UP"))
                {
                    button_up = buttons[i];
                }
                else if (buttons[i].name.Contains("Down"))
                {

                    button_down = buttons[i];


                }
                else if (buttons[i].name.Contains("Left"))
                {
                    button_left = buttons[i];


                }
                else if (buttons[i].name.Contains("Right"))
                {
                    button_right = buttons[i];


                }
            }
        }
        else
        {
            // No recognizers are created in this branch, so no swipe handler exists.
            isTouchEnabled = false;
        }


    }

    void TouchSetUp()
    {
        leftSwipeRecog = new TKSwipeRecognizer(TKSwipeDirection.Left);
        rightSwipeRecog = new TKSwipeRecognizer(TKSwipeDirection.Right);
        upSwipeRecog = new TKSwipeRecognizer(TKSwipeDirection.Up);
        downSwipeRecog = new TKSwipeRecognizer(TKSwipeDirection.Down);
        
        TouchKit.addGestureRecognizer(leftSwipeRecog);
        TouchKit.addGestureRecognizer(rightSwipeRecog);
        TouchKit.addGestureRecognizer(upSwipeRecog);
        TouchKit.addGestureRecognizer(downSwipeRecog);

        leftSwipeRecog.gestureRecognizedEvent += (r) =>
        {
            // activeSelf checks only this object's own flag, not its parents', and a swipe while
            // inactive is dropped.
            if (isTouchEnabled && this.gameObject.activeSelf == true)
            {
                button_left.TouchClick();

            }
        };

        rightSwipeRecog.gestureRecognizedEvent += (r) =>
        {

            if (isTouchEnabled && this.gameObject.activeSelf == true)
            {
                button_right.TouchClick();
            }

        };
        upSwipeRecog.gestureRecognizedEvent += (r) =>
        {

            if (isTouchEnabled && this.gameObject.activeSelf == true)
            {
                button_up.TouchClick();
            }

        };
        downSwipeRecog.gestureRecognizedEvent += (r) =>
        {

            if (isTouchEnabled && this.gameObject.activeSelf == true)
            {
                button_down.TouchClick();
            }

        };
    }
}

// Plain stand-in for the NGUI widgets the scripts use: a label's text, a sprite's name, and the UI camera
// that clicks go through. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UICamera : MonoBehaviour { }

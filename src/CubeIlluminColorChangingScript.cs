/*
 * Fades this object's self-illuminated material through a repeating cycle of ten colours. Update
 * adds frame time and lerps from initialColor to targetColor. When time passes targetTime, the
 * reached colour becomes the new start and getColor supplies the next palette entry, which
 * HexToColor parses from a hex string.
 */
using UnityEngine;

public class CubeIlluminColorChangingScript : MonoBehaviour {

	public float targetTime;
	float time;
	Material material;

	Color initialColor;
	Color targetColor;

	int colorCounter = 0;
	// Use this for initialization
	void Start () {
		time = 0;
		colorCounter = 0;
		material = new Material (Shader.Find("Self-Illumin/Diffuse"));
		initialColor = Color.white;
		targetColor = getColor ();
	}
	
	// Update is called once per frame
	void Update () {

		// time check
		time += Time.deltaTime;
		if (time > targetTime) {
			initialColor = targetColor;
			targetColor = getColor();
			time = 0;
		}

		// The fraction time/targetTime runs from 0 to 1, so with targetTime 2 and time 0.5 the
		// colour sits a quarter of the way to targetColor.
		material.color = Color.Lerp (initialColor, targetColor, time/targetTime);
		gameObject.GetComponent<Renderer> ().material = material;

	}

	Color getColor(){
		// Wrapping here, before the switch, makes the call after case 9 return case 0.
		if (colorCounter > 9) {
			colorCounter = 0;		
		}

		Color expectedColor;
		switch (colorCounter) {
		case 0:
			expectedColor = HexToColor ("CC0000FF");
			break;
		case 1:
			expectedColor = HexToColor ("B38600FF");
			break;
		case 2:
			expectedColor = HexToColor ("97B300FF");
			break;
		case 3:
			expectedColor = HexToColor ("27B300FF");
			break;
		case 4:
			expectedColor = HexToColor ("00B365FF");
			break;
		case 5:
			expectedColor = HexToColor ("00B0B3FF");
			break;
		case 6:
			expectedColor = HexToColor ("0065B3FF");
			break;
		case 7:
			expectedColor = HexToColor ("001BB3FF");
			break;
		case 8:
			expectedColor = HexToColor ("8800B3FF");
			break;
		case 9:
			expectedColor = HexToColor ("B30077FF");
			break;
		default:
			expectedColor = HexToColor ("00B0B3FF");
			break;

		}

		colorCounter += 1;
		return expectedColor;
	}

	Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		// Only the first six hex digits are read, so any alpha pair in the string is ignored and
		// alpha is always 255.
		return new Color32(r,g,b, 255);
	}
}

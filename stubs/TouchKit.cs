// Small working replacement for the TouchKit gesture library: swipe recognizers fed by a press, drag and
// release of the mouse (one touch). Its recognizers live on an object of the current scene, so those of a
// scene that is gone go with it.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum TKSwipeDirection { Left, Right, Up, Down }

public class TKSwipeRecognizer
{
	internal TKSwipeDirection direction;
	public event Action<TKSwipeRecognizer> gestureRecognizedEvent;

	public TKSwipeRecognizer(TKSwipeDirection direction) { this.direction = direction; }

	internal void Recognize() { if (gestureRecognizedEvent != null) gestureRecognizedEvent(this); }
}

public class TouchKit : MonoBehaviour
{
	// Shortest drag, in pixels, that counts as a swipe.
	const float minimumDistance = 50;
	static TouchKit instance;
	List<TKSwipeRecognizer> recognizers = new List<TKSwipeRecognizer>();
	Vector3 start;

	public static void addGestureRecognizer(TKSwipeRecognizer recognizer)
	{
		if (instance == null) instance = new GameObject("TouchKit").AddComponent<TouchKit>();
		instance.recognizers.Add(recognizer);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) start = Input.mousePosition;
		if (!Input.GetMouseButtonUp(0)) return;
		Vector3 d = Input.mousePosition - start;
		if (d.magnitude < minimumDistance) return;
		TKSwipeDirection direction = Math.Abs(d.x) > Math.Abs(d.y) ? (d.x > 0 ? TKSwipeDirection.Right : TKSwipeDirection.Left)
			: (d.y > 0 ? TKSwipeDirection.Up : TKSwipeDirection.Down);
		foreach (TKSwipeRecognizer r in recognizers.ToArray()) if (r.direction == direction) r.Recognize();
	}
}

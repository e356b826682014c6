// Plain stand-in for the Unity engine's cameras, audio, materials and assets, and for its uGUI Button and Image.
// Nothing is drawn or heard: each keeps the values the scripts set, so the host can show them.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Depth = 3 }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth;
		public CameraClearFlags clearFlags;

		// Relative to this camera's own rect: 0 to 1 inside it.
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, position.z);
		}
	}

	// A blank placeholder for art; the name tells which.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;
		// The last clip played by PlayOneShot.
		public AudioClip oneShot;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color;

		public Material(Shader shader) { name = shader.name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUIStyle { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { if (calls != null) calls(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public Image image;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

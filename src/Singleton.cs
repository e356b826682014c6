using UnityEngine;

/// <summary>
/// One shared T: the scene's own, or else a new one on its own GameObject that is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					GameObject holder = new GameObject (typeof(T).Name);
					instance = holder.AddComponent<T> ();
					DontDestroyOnLoad (holder);
				}
			}
			return instance;
		}
	}
}

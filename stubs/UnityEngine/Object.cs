// Plain stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour). It is not the engine: Engine.cs beside it runs the frames that call the scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object compares equal to null.
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			if ((object)o != null) Engine.doomed.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			// Unlike Unity, which applies this only to a root object or a component on one and
			// only warns otherwise, this stub keeps the whole hierarchy by marking its root.
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.WakeTree(copy);
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.WakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)System.Activator.CreateInstance(typeof(T), true);
			Attach(c);
			Engine.Wake(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		// Calls the method on every script of this object that has it; none need have it.
		public void SendMessage(string methodName)
		{
			// Unlike Unity, whose SendMessage without options logs an error when no script has the
			// method, this stub then does nothing.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				object result = Engine.Call(b, methodName);
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject go = new GameObject(name + (parent == null ? "(Clone)" : ""));
			go.tag = tag;
			go.active = active;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.Clone();
				Behaviour b = k as Behaviour;
				if (b != null) b.awoken = b.started = false;
				go.Attach(k);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(go.transform);
			return go;
		}

		// A name, or a path "a/b" of names down the hierarchy; active objects only.
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.transform.Ends(parts, parts.Length));
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				// Turning a behaviour off only clears the flag here, while Unity would also call
				// its OnDisable.
				if (on == value) return;
				on = value;
				if (value) Engine.Wake(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine that can be
		/// passed to StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			new Engine.Routine(this, routine).Step();
		}
	}
}

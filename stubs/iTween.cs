// Small working replacement for the iTween tweening library: MoveTo (world position) and ScaleTo (local scale)
// run linearly over "time" seconds, then send "oncomplete" to "oncompletetarget" (this object by default).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	bool done;
	Hashtable args;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, false, args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, false, Hash("position", position, "time", time)); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, true, Hash("scale", scale, "time", time)); }

	// A tween equal to one already running on the target leaves that one running; any other replaces it.
	static void Launch(GameObject target, bool scale, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>().Where(t => !t.done && t.scale == scale))
		{
			if (old.args.Count == args.Count && args.Keys.Cast<object>().All(k => old.args.ContainsKey(k) && Equals(old.args[k], args[k]))) return;
			old.done = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.args = args;
		tween.to = (Vector3)args[scale ? "scale" : "position"];
		tween.time = Convert.ToSingle(args["time"]);
		tween.from = scale ? target.transform.localScale : target.transform.position;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		Vector3 v = Vector3.Lerp(from, to, elapsed / time);
		if (scale) transform.localScale = v;
		else transform.position = v;
		if (elapsed < time) return;
		done = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}

/*
 * Runs the scene scripts from console commands. Main reads one line at a time until input ends and
 * passes each line to Run. Run turns the command into input for the engine: a mouse press, move
 * and release, a key, or a click sent straight to an object. Each of these is followed by one or
 * more Engine.Frame calls. Begin has to come first, because Engine.Start can only load build index
 * 0 once the scene builders are registered. Run compares Engine.Loads before and after a command,
 * and gives any scene that the command loaded one extra frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part on a console: builds the scenes (Scenes), reads one command a line from standard
/// input and runs frames at the engine's fixed step. The scripts of src/ do everything else.
/// </summary>
public static class Program {

	// On a console, wait takes real time too, as the engine's frames would (a web request may be running).
	static bool realTime;

	public static void Main () {
		// Only Main sets this, so a caller that goes straight to Begin and Run gets waits that run
		// their frames without sleeping.
		realTime = true;
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	// A fresh run at the home scene, after its first frame.
	public static void Begin () {
		Scenes.Register();
		Engine.Start(0);
		Engine.Frame();
	}

	public static void Run (string line) {
		// Splits into at most two pieces, the command word and the rest, so "click UI
		// Root/Play_Button" keeps the whole path as the argument. An empty line gives no words and
		// ends up at the help text.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// Taken before the command runs, so that the check at the end sees only the loads this
		// command caused.
		int loads = Engine.Loads;
		switch (words.Length > 0 ? words[0] : "") {
		case "click":
			Click(arg);
			break;
		case "tap":
			string[] xy = arg.Split(' ');
			float x, y;
			if (xy.Length != 2 || !Number(xy[0], out x) || !Number(xy[1], out y)) {
				Console.WriteLine("tap takes X Y in pixels, from the bottom left of an 800 x 480 screen");
				break;
			}
			// Press and release happen at the same point, so TouchKit sees a drag of length 0,
			// under its 50-pixel swipe minimum.
			Drag(new Vector3(x, y, 0), new Vector3(x, y, 0));
			break;
		case "swipe":
			string[] ways = { "left", "right", "up", "down" };
			Vector3[] moves = { Vector3.left, Vector3.right, Vector3.up, Vector3.down };
			int way = Array.IndexOf(ways, arg);
			if (way < 0) Console.WriteLine("swipe takes left, right, up or down");
			else Drag(new Vector3(400, 240, 0), new Vector3(400, 240, 0) + moves[way] * 200);
			break;
		case "key":
			if (arg != "escape" && arg != "v") {
				Console.WriteLine("key takes escape or v");
				break;
			}
			Input.Press(arg == "v" ? KeyCode.V : KeyCode.Escape);
			// The key counts for this one frame only, because Input.EndFrame clears the keys at
			// the end of the frame.
			Engine.Frame();
			break;
		case "wait":
			float seconds;
			if (!Number(arg, out seconds)) {
				Console.WriteLine("wait takes a number of seconds");
				break;
			}
			// The t == 0 test gives at least one frame even for "wait 0" or a negative time. The
			// 1e-4 margin stops float drift from adding a frame. For example, "wait 1" at a Step
			// of 0.05 runs the 20 frames for t = 0 to 0.95 and then stops at t ≈ 1.
			for (float t = 0; t == 0 || t < seconds - 1e-4f; t += Engine.Step) {
				Engine.Frame();
				// Sleeps 50 ms for each frame, so a web request started by a script can make real
				// progress between frames.
				if (realTime) System.Threading.Thread.Sleep((int)(Engine.Step * 1000));
			}
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: click NAME-or-PATH, tap X Y, swipe left|right|up|down, key escape|v, wait SECONDS, show");
			break;
		}
		// A scene that a command loaded gets its first frame, so that what it shows has started.
		if (Engine.Loads != loads) Engine.Frame();
	}

	static bool Number (string text, out float value) {
		// The invariant culture makes "0.5" parse the same way in every locale. NumberStyles.Float
		// also accepts a sign and an exponent.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// Press at one point, move to the other and release there: a tap, or a swipe.
	static void Drag (Vector3 from, Vector3 to) {
		// Uses three frames. The first sees GetMouseButtonDown, the second the move, the third
		// GetMouseButtonUp. The last button state is only moved into wasPressed at the end of each
		// frame.
		Input.Mouse(from, true);
		Engine.Frame();
		Input.Mouse(to, true);
		Engine.Frame();
		Input.Mouse(to, false);
		Engine.Frame();
	}

	// NGUI scripts get OnClick; a uGUI button calls the handler the scene wired to it.
	static void Click (string path) {
		GameObject target = GameObject.Find(path);
		if (target == null) {
			Console.WriteLine("no active object " + path);
			return;
		}
		// Walks from the target up to the root. A disabled UICamera at any level refuses the
		// click.
		for (Transform t = target.transform; t != null; t = t.parent) {
			UICamera uiCamera = t.GetComponent<UICamera>();
			if (uiCamera != null && !uiCamera.enabled) {
				Console.WriteLine(path + " takes no click: its UICamera is off");
				return;
			}
		}
		Collider collider = target.GetComponent<Collider>();
		// Only a collider that is present and disabled blocks the click. An object with no
		// collider still gets it.
		if (collider != null && !collider.enabled) {
			Console.WriteLine(path + " takes no click: its collider is off");
			return;
		}
		Button button = target.GetComponent<Button>();
		// The handler runs as the host action at the start of the next frame, before Start and
		// Update. A level it asks for is therefore loaded at the end of that same frame, and an
		// exception it throws is printed by Engine instead of stopping the loop.
		Engine.Frame(() => {
			if (button != null) button.onClick.Invoke();
			else target.SendMessage("OnClick");
		});
	}

	static string Path (Transform t) {
		// Builds the path from the root down, for example "UI Root/Settings Panel/Music".
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	static void Show () {
		Console.WriteLine("scene " + Application.loadedLevel);
		// The second argument of each GetInt is what gets printed when that key has never been
		// set.
		string prefs = "prefs: music=" + PlayerPrefs.GetInt("music", 1) + " button=" + PlayerPrefs.GetInt("button", 0) + " current_level=" + PlayerPrefs.GetInt("current_level", 1);
		// Prints one level_i entry for each grid in Scenes.Levels, so three grids give level_1 to
		// level_3.
		for (int i = 1; i <= Scenes.Levels.Length; i++) prefs += " level_" + i + "=" + PlayerPrefs.GetInt("level_" + i, 0);
		Console.WriteLine(prefs);
		Console.WriteLine("ads: network " + AdFreqClass.AdNetwork + ", frequency " + AdFreqClass.AdFreq + ", level loads " + AdFreqClass.adCounter);
		GameObject[] active = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToArray();
		// Matches anywhere in the name, so "SettingsPanel" matches "Panel". "on" and "off" must
		// match exactly. "^Camera \d" lists "Camera 1" but not a plain "Camera".
		Regex shown = new Regex("Menu|Panel|Notice|Instructions|Loading|Checkbox|Lock|Title|Controls|CameraUI|^on$|^off$|^Camera \\d");
		// Besides names, it lists every object that a click command can reach: those with a uGUI
		// Button and those with a behaviour that declares OnClick at any visibility.
		Console.WriteLine("active: " + string.Join(", ", active.Where(g => shown.IsMatch(g.name) || g.GetComponent<Button>() != null
			|| g.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
			.Select(g => Path(g.transform))));
		// Only root objects whose names start with "Panel" are listed here, such as the level
		// select's three panels at x = 0, 5 and 10.
		foreach (GameObject panel in active.Where(g => g.transform.parent == null && g.name.StartsWith("Panel"))) Console.WriteLine(panel.name + " at " + panel.transform.position);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) Console.WriteLine("label " + Path(label.transform) + ": \"" + label.text + "\"");
		foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>()) Console.WriteLine("sprite " + Path(sprite.transform) + ": " + sprite.spriteName);
		foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.sprite != null)) Console.WriteLine("image " + Path(image.transform) + ": " + image.sprite.name);
		GameObject box = GameObject.FindWithTag("Player");
		// The Player tag marks the block built by Scenes.Level, and this line expects that object
		// to carry a MoveCubie.
		if (box != null) Console.WriteLine("block at " + box.transform.position + ", rotation " + box.transform.eulerAngles + ", scale " + box.transform.localScale + ", moves " + box.GetComponent<MoveCubie>().moves);
		GameObject sound = GameObject.Find("Sound");
		if (sound == null) return;
		AudioSource[] sources = sound.GetComponents<AudioSource>();
		// Index 0 is the music and index 1 the effects, in the order in which Scenes.Home adds the
		// two AudioSources to Sound.
		Console.WriteLine("music: " + (sources[0].clip == null ? "none" : sources[0].clip.name) + (sources[0].isPlaying ? " playing" : " stopped") + " at volume " + sources[0].volume
			+ (sources[1].oneShot == null ? "" : "; last effect: " + sources[1].oneShot.name));
	}
}

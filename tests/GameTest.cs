using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the home scene, as the example does, and drives it with the
/// example's own commands.
/// </summary>
public abstract class GameTest {

	protected readonly StringWriter output = new StringWriter();

	// The centre of each camera's quarter of the 800 x 480 screen, for camera 1 to 4.
	protected static readonly string[] quarter = { "", "200 120", "600 120", "600 360", "200 360" };

	protected GameTest () {
		Console.SetOut(output);
		Program.Begin();
	}

	protected static void Run (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	protected static T Get<T> (string path) {
		return GameObject.Find(path).GetComponent<T>();
	}

	protected static bool Active (string path) {
		return GameObject.Find(path) != null;
	}

	protected static void Load (int scene) {
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	// Opens a level with its instructions read, its tiles landed and camera n chosen.
	protected static MoveCubie Play (int level, int camera = 1) {
		Load(level + 1);
		Run("click Instructions/OK", "wait 4", "tap " + quarter[camera], "wait 1.2");
		return GameObject.FindWithTag("Player").GetComponent<MoveCubie>();
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}

	protected static string Music () {
		return GameObject.Find("Sound").GetComponents<AudioSource>()[0].clip.name;
	}

	protected static float Volume () {
		return GameObject.Find("Sound").GetComponents<AudioSource>()[0].volume;
	}

	protected static string Effect () {
		return GameObject.Find("Sound").GetComponents<AudioSource>()[1].oneShot.name;
	}
}

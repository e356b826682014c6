/*
 * Builds every scene from code. Register stores one builder delegate per build index in
 * Engine.Scenes, and Engine runs the matching builder when that index loads. Home builds the uGUI
 * and NGUI menus together with the sound, ad and level-label objects. LevelSelect builds three
 * panels of level buttons and the buttons that move between them. Level(n) builds the block with
 * its marker points, the controls, instructions, four cameras and end menus, and then one tile per
 * cell of grid n. Obj, Add, UButton and NButton create named objects under a parent, and the
 * scripts find each object by that name, tag or place.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, in its plainest form, as the engine would load it: only the objects, names,
/// tags, hierarchy and fields that the scripts look up. Blank placeholders stand for art.
/// Build index 0 is home, 1 level select, and level n is scene n+1.
/// </summary>
public static class Scenes {

	// One level a grid, rows from far (+z) to near. The block starts upright on S, at the origin.
	// . tile  S start  G goal  B broken  O one-time  P spring  L an obstacle ray across that empty cell
	public static readonly string[][] Levels = {
		new[] { "G", ".", ".", "S" },
		new[] { "G", ".", "O", "S..B" },
		new[] { "    G", "    .", "    .", "LSP ." },
	};

	public static void Register () {
		Engine.Scenes[0] = Home;
		Engine.Scenes[1] = LevelSelect;
		for (int i = 1; i <= Levels.Length; i++) {
			// The copy gives each lambda its own level. A for-loop variable is shared by every
			// iteration, so without the copy each builder would see the loop's final value,
			// Levels.Length + 1.
			int level = i;
			Engine.Scenes[level + 1] = () => Level(level);
		}
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		// With worldPositionStays false, the new child sits at its parent's origin.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		// Objects built inactive stay that way until a script turns them on. Engine also holds
		// back Awake for the whole time a scene is being built.
		go.SetActive(active);
		return go;
	}

	static T Add<T> (GameObject parent, string name) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	// A uGUI button wired to its handler.
	static Button UButton (string name, GameObject parent, UnityAction handler, bool active = true) {
		Button button = Obj(name, parent, active).AddComponent<Button>();
		// The Image serves as the button's target graphic. Program.Show prints its sprite whenever
		// one is set.
		button.image = button.gameObject.AddComponent<Image>();
		// Program.Click calls onClick.Invoke, which reaches this handler.
		button.onClick.AddListener(handler);
		return button;
	}

	// An NGUI button: a collider with its script, and a background child.
	static T NButton<T> (string name, GameObject parent) where T : Component {
		GameObject go = Obj(name, parent);
		// The collider is what Program.Click checks before it sends OnClick.
		go.AddComponent<BoxCollider>();
		// This "Background" child is what later lines fetch with transform.Find("Background") to
		// attach resize scripts.
		Obj("Background", go);
		return go.AddComponent<T>();
	}

	static void Home () {
		GameObject sound = Obj("Sound");
		sound.AddComponent<AudioSource>();
		// Two sources, in this order. Program.Show reads the first as the music and the second as
		// the last effect played.
		sound.AddComponent<AudioSource>();
		SoundNew soundNew = sound.AddComponent<SoundNew>();
		soundNew.landingClip = new AudioClip("landing");
		soundNew.bgClip1 = new AudioClip("background 1");
		soundNew.bgClip2 = new AudioClip("background 2");
		soundNew.goalClip = new AudioClip("goal");
		soundNew.OutClip = new AudioClip("out");
		soundNew.errorClip = new AudioClip("error");
		Obj("AdFreqFetcher").AddComponent<AdFreqFetcher>();
		Obj("AdManager").AddComponent<AdManager>();
		// AddComponent returns the Renderer, so .gameObject goes back to the same Cube to add the
		// colour script with a targetTime of 2.
		Obj("Cube").AddComponent<Renderer>().gameObject.AddComponent<CubeIlluminColorChangingScript>().targetTime = 2;

		// The uGUI home screen.
		GameObject canvas = Obj("Canvas");
		HomeUIScript home = canvas.AddComponent<HomeUIScript>();
		home.controlOn = new Sprite("controlOn");
		home.ControlOff = new Sprite("controlOff");
		home.Title = Obj("Title", canvas);
		home.playButton = UButton("Play", canvas, home.PlayButtonClicked).gameObject;
		home.RateButton = UButton("Rate", canvas, home.RateButtonClicked).gameObject;
		home.MoreButton = UButton("More", canvas, home.MoreButtonClicked).gameObject;
		home.settingButton = UButton("Settings", canvas, home.settingsButtonClicked).gameObject;
		// Starts hidden. The Save button below is a child of the canvas, not of this panel, and
		// also starts hidden.
		home.SettingsPanel = Obj("SettingsPanel", canvas, false);
		home.settingSaveButton = UButton("Save", canvas, home.settingsSaved, false).gameObject;
		home.MusicToggleButton = UButton("Music", home.SettingsPanel, home.musicToggleClicked).gameObject;
		// Children named "on" and "off" inside the music toggle, which Program.Show lists by their
		// exact names.
		Obj("on", home.MusicToggleButton);
		Obj("off", home.MusicToggleButton);
		home.ControlButton = UButton("ControlButton", home.SettingsPanel, home.ButtonControlsClicked);
		home.ControlSwipe = UButton("ControlSwipe", home.SettingsPanel, home.SwipeControlsClicked);

		// The NGUI home screen.
		GameObject ui = Obj("UI Root");
		Obj("Background", ui).AddComponent<MenuSpriteResize>();
		GameObject settings = Obj("Settings Panel", ui, false);
		Play_Button play = NButton<Play_Button>("Play_Button", ui);
		// The quit panel starts hidden and belongs only to the play button.
		play.quitpanel = Obj("Quit Panel", ui, false);
		play.settingsPanel = settings;
		ButtonResize playSize = play.transform.Find("Background").gameObject.AddComponent<ButtonResize>();
		// The play button's background resize gets 8 by 6. The settings and rate buttons below get
		// only a width of 10.
		playSize.width = 8;
		playSize.height = 6;
		SettingsButton settingsButton = NButton<SettingsButton>("SettingsButton", ui);
		settingsButton.settingsPanel = settings;
		settingsButton.transform.Find("Background").gameObject.AddComponent<ButtonResizeSquareScript>().width = 10;
		NButton<SettingsOkayButton>("Okay", settings);
		SettingsPanelScript swipe = NButton<SettingsPanelScript>("Swipe", settings);
		SettingsPanelScript arrow = NButton<SettingsPanelScript>("Arrow", settings);
		// Both settings scripts share the same two checkbox objects, one under Swipe and one under
		// Arrow. Both are named "Checkbox", so only their paths tell them apart.
		swipe.swipeCheckbox = arrow.swipeCheckbox = Obj("Checkbox", swipe.gameObject);
		swipe.arrowCheckbox = arrow.arrowCheckbox = Obj("Checkbox", arrow.gameObject);
		Add<UISprite>(NButton<MusicOnOffScript>("Music", settings).gameObject, "Icon");
		NButton<RateUs>("RateUs", ui).transform.Find("Background").gameObject.AddComponent<SquareButtonResize>().width = 10;
		NButton<MoreButtonScript>("MoreButton", ui);
		// Puts a rotating Icon child, at a speed of 90, under the Leap button.
		Add<LeapRotateScript>(NButton<LeapButtonScript>("Leap", ui).gameObject, "Icon").rotatingSpeed = 90;
		NButton<NoticeScript>("Close", Obj("Notice", ui));

		// The level label that stays across scenes, four levels below its root.
		GameObject label = Obj("Label", Obj("Panel", Obj("Anchor", Obj("Camera", Obj("Display Level")))));
		label.AddComponent<UILabel>();
		label.AddComponent<DisplayLevel>();
	}

	static void LevelSelect () {
		// One shared loading object that every level button receives as loading_msg.
		GameObject loading = Obj("Loading");
		GameObject[] panels = { Obj("Panel"), Obj("Panel1"), Obj("Panel2") };
		Moves moves = Obj("Moves").AddComponent<Moves>();
		// One Moves Label per panel, in panel order, filled in by the loop.
		moves.lbl = new UILabel[panels.Length];
		LevelMovesResize movesSize = moves.gameObject.AddComponent<LevelMovesResize>();
		movesSize.width = 8;
		movesSize.height = 6;
		for (int i = 0; i < panels.Length; i++) {
			// Panels are placed 5 units apart along x, at 0, 5 and 10.
			panels[i].transform.position = new Vector3(5 * i, 0, 0);
			// Each panel holds one level button, named "Level 1" to "Level 3" after its panel
			// index plus one.
			LevelButtons button = NButton<LevelButtons>("Level " + (i + 1), panels[i]);
			ButtonLevelResize size = button.transform.Find("Background").gameObject.AddComponent<ButtonLevelResize>();
			size.width = 8;
			size.height = 6;
			button.loading_msg = loading;
			button.lockimage = Obj("Lock", button.gameObject).transform;
			// The stage label shows the level number as text, for example "1" on the first panel.
			Add<UILabel>(button.gameObject, "Stage Label").text = "" + (i + 1);
			moves.lbl[i] = Add<UILabel>(button.gameObject, "Moves Label");
		}
		// The array order matters: Next on panel 0, Back and Next on panel 1, Back on panel 2. The
		// loop below takes each button's Background from these positions.
		MoveLevel[] movers = { NButton<MoveLevel>("Next", panels[0]), NButton<MoveLevel>("Back", panels[1]),
			NButton<MoveLevel>("Next", panels[1]), NButton<MoveLevel>("Back", panels[2]) };
		// Every mover receives all three panels and all four backgrounds, whichever button it sits
		// on.
		foreach (MoveLevel mover in movers) {
			mover.panel1 = panels[0];
			mover.panel2 = panels[1];
			mover.panel3 = panels[2];
			mover.nextbutton1 = movers[0].transform.Find("Background").gameObject;
			mover.backbutton2 = movers[1].transform.Find("Background").gameObject;
			mover.nextbutton2 = movers[2].transform.Find("Background").gameObject;
			mover.backbutton3 = movers[3].transform.Find("Background").gameObject;
		}
	}

	static void Level (int level) {
		// One inactive particle object is shared as the spark, explosion, destroy and helix effect
		// by the block, the obstacles and the tiles.
		Transform particle = Obj("Particle", null, false).transform;

		GameObject box = Obj("Box");
		box.tag = "Player";
		// The block starts 10 units up and upright, twice as tall as it is wide.
		box.transform.position = new Vector3(0, 10, 0);
		box.transform.localScale = new Vector3(1, 2, 1);
		box.AddComponent<BoxCollider>();
		// Places a named child of the box at a position in the box's own local space, where 0.5 is
		// a face.
		Func<string, float, float, float, Transform> mark = (name, x, y, z) => {
			Transform t = Obj(name, box).transform;
			t.localPosition = new Vector3(x, y, z);
			return t;
		};
		// The end planes sit just inside the block's ends, the spring cast points just inside those.
		mark("TopCollider", 0, 0.49f, 0).gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 0, 1);
		// The two flat colliders sit at the top and bottom ends of the block.
		mark("BottomCollider", 0, -0.49f, 0).gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 0, 1);
		MoveCubie cubie = box.AddComponent<MoveCubie>();
		// With h = 0.5, E1 to E6 are the face centres at -z, -x, +z, +x, +y and -y. B1 to B4 are
		// the bottom corners and T1 to T4 the top corners, each set going round +x-z, -x-z, -x+z,
		// +x+z.
		const float h = 0.5f;
		cubie.E1 = mark("E1", 0, 0, -h);
		cubie.E2 = mark("E2", -h, 0, 0);
		cubie.E3 = mark("E3", 0, 0, h);
		cubie.E4 = mark("E4", h, 0, 0);
		cubie.E5 = mark("E5", 0, h, 0);
		cubie.E6 = mark("E6", 0, -h, 0);
		cubie.B1 = mark("B1", h, -h, -h);
		cubie.B2 = mark("B2", -h, -h, -h);
		cubie.B3 = mark("B3", -h, -h, h);
		cubie.B4 = mark("B4", h, -h, h);
		cubie.T1 = mark("T1", h, h, -h);
		cubie.T2 = mark("T2", -h, h, -h);
		cubie.T3 = mark("T3", -h, h, h);
		cubie.T4 = mark("T4", h, h, h);
		cubie.SparkPrefab = particle;
		BoxSpring spring = box.AddComponent<BoxSpring>();
		// At 0.485, the spring cast points sit just inside the 0.49 end planes.
		spring.UpperSpringCast = mark("UpperSpringCast", 0, 0.485f, 0);
		spring.LowerSpringCast = mark("LowerSpringCast", 0, -0.485f, 0);
		// Each level has its own AdManager on the block, as well as the one on the home scene's
		// AdManager object.
		box.AddComponent<AdManager>();

		// The controls start inactive. StageLoad and CameraSwitching both hold a reference to
		// them.
		GameObject controls = Obj("Controls", null, false);
		controls.AddComponent<TouchController>();
		GameObject uiCamera = Obj("Camera", controls);
		uiCamera.AddComponent<Camera>();
		// The four direction buttons sit under this UICamera, so Program.Click refuses them while
		// the UICamera is disabled.
		uiCamera.AddComponent<UICamera>();
		cubie.UpButton = Add<ButtonClicked>(uiCamera, "UP").transform;
		cubie.DownButton = Add<ButtonClicked>(uiCamera, "Down").transform;
		cubie.LeftButton = Add<ButtonClicked>(uiCamera, "Left").transform;
		cubie.RightButton = Add<ButtonClicked>(uiCamera, "Right").transform;

		StageLoad stage = Obj("StageLoad").AddComponent<StageLoad>();
		stage.Box = box.transform;
		stage.Controls = controls.transform;

		// The instructions come before the camera switching, which they hold until read.
		InstructionScript instructions = Obj("Instructions").AddComponent<InstructionScript>();
		// The OK button is a child of Instructions and wired to InstructionRead.
		UButton("OK", instructions.gameObject, instructions.InstructionRead);
		GameObject cameraUI = Obj("CameraUI");
		// Built as CameraUI/Camera/Anchor/Panel/FourView. CameraUI itself is passed below as the
		// camera button to the switcher and the video script.
		Add<CameraFourViewScript>(Obj("Panel", Obj("Anchor", Obj("Camera", cameraUI))), "FourView");
		GameObject switcher = Obj("CameraController");
		CameraSwitching switching = switcher.AddComponent<CameraSwitching>();
		// The four cameras stand 8 up and 8 out from the origin, on the -z, +x, +z and -x sides in
		// that order.
		Vector3[] at = { new Vector3(0, 8, -8), new Vector3(8, 8, 0), new Vector3(0, 8, 8), new Vector3(-8, 8, 0) };
		Camera[] cameras = new Camera[4];
		for (int i = 0; i < 4; i++) {
			cameras[i] = Obj("Camera " + (i + 1)).AddComponent<Camera>();
			cameras[i].transform.position = at[i];
			// Each camera's MoveCamera is given the block as its Box.
			cameras[i].gameObject.AddComponent<MoveCamera>().Box = box.transform;
		}
		switching.camera_1 = cameras[0];
		switching.camera_2 = cameras[1];
		switching.camera_3 = cameras[2];
		switching.camera_4 = cameras[3];
		switching.controls = controls;
		switching.CameraButton = cameraUI;
		instructions.cameras = cameras.Select(c => c.gameObject).ToArray();
		instructions.cameraSwitchingController = switcher;

		// The reload menu starts hidden. Obstacles, broken tiles and one-time tiles all receive
		// it.
		GameObject reload = Obj("Reload_Stage_Menu", null, false);
		Add<ReloadButtonClick>(reload, "Reload");
		Add<MenuButton>(reload, "Menu");
		WatchVideoScript video = Add<WatchVideoScript>(reload, "Video");
		Add<UILabel>(video.gameObject, "Label");
		video.CameraButtonUI = cameraUI;
		GameObject next = Obj("Next_Stage_Menu", null, false);
		// The last level gets an "Ok" button with Finalok instead of Next. With three grids, that
		// is level 3.
		if (level < Levels.Length) Add<NextLevelButtonClick>(next, "Next");
		else Add<Finalok>(next, "Ok");
		Add<MenuButton>(next, "Menu");
		// Two separate root labels named "Best" and "Moves", each with a UILabel and a SetLabel.
		foreach (string name in new[] { "Best", "Moves" }) {
			GameObject label = Obj(name);
			label.AddComponent<UILabel>();
			label.AddComponent<SetLabel>();
		}

		string[] rows = Levels[level - 1];
		// The start row is the first row that contains S. In level 3, with rows "    G", "    .",
		// "    .", "LSP .", that gives startRow 3 and startColumn 1.
		int startRow = Array.FindIndex(rows, r => r.Contains("S"));
		int startColumn = rows[startRow].IndexOf('S');
		for (int r = 0; r < rows.Length; r++) {
			for (int c = 0; c < rows[r].Length; c++) {
				char kind = rows[r][c];
				// x counts columns from S, and z grows toward earlier (farther) rows. In level 3,
				// G at row 0, column 4 lands at (3, -1, 3).
				Vector3 cell = new Vector3(c - startColumn, -1, startRow - r);
				if (kind == 'L') {
					CollisionDetection ray = Obj("Obstacle").AddComponent<CollisionDetection>();
					// The ray object sits half a unit above the cell, 0.6 back along -z, with a
					// distance1 of 1.2.
					ray.transform.position = cell + new Vector3(0, 0.5f, -0.6f);
					ray.forward = true;
					ray.distance1 = 1.2f;
					ray.DestroyParticle = ray.Explosion = particle;
					ray.Reload_Stage_Menu = reload.transform;
					ray.Controls = controls.transform;
				}
				// Spaces and L cells get no tile, so an obstacle ray always crosses an empty cell.
				if (kind == ' ' || kind == 'L') continue;
				// S, '.' and any other character become a plain "Cube" tile.
				GameObject tile = Obj(kind == 'G' ? "Goal Tile" : kind == 'B' ? "Broken Tile" : kind == 'O' ? "OneTime Tile" : kind == 'P' ? "Spring Tile" : "Cube");
				tile.tag = "Tiles";
				// The cell's y of -1 plus 7 puts every tile at y = 6.
				tile.transform.position = cell + new Vector3(0, 7, 0);
				// One-time tiles get no collider. Every other tile gets a flat 1 by 1 collider.
				if (kind != 'O') tile.AddComponent<BoxCollider>().size = new Vector3(1, 0, 1);
				if (kind == 'G') {
					Goal goal = tile.AddComponent<Goal>();
					goal.HelixParticle = particle;
					goal.Next_Stage_Menu = next.transform;
					goal.Controls = controls.transform;
				}
				if (kind == 'B') {
					BrokenTile broken = tile.AddComponent<BrokenTile>();
					broken.Reload_Stage_Menu = reload.transform;
					broken.Controls = controls.transform;
				}
				if (kind == 'O') {
					OneTimeTileScript once = tile.AddComponent<OneTimeTileScript>();
					once.DestroyParticle = once.Explosion = particle;
					once.Reload_Stage_Menu = reload.transform;
					once.Controls = controls.transform;
				}
			}
		}
	}
}

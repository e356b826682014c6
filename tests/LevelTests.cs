/*
 * Drives the scenes of a block-rolling puzzle with scripted input commands (click, tap, swipe,
 * key, wait) through the GameTest helpers. It then checks block positions, active UI objects,
 * saved PlayerPrefs, the loaded scene index and logged output. Level n lives in scene n+1: Load(2)
 * shows "Level : 1", and finishing level 1 loads scene 3. Each test sets up its own prefs or ad
 * counters before Load or Play. It then reads the block through the "Player" tag, because reloads
 * replace the block object.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	/// <summary>
	/// Path of the button that leaves single-camera play and shows all four cameras again for a new
	/// choice.
	/// </summary>
	const string FourView = "CameraUI/Camera/Anchor/Panel/FourView";

	static Transform Block () {
		// Looked up on every call instead of cached, because a reload or a new scene brings a new
		// block object.
		return GameObject.FindWithTag("Player").transform;
	}

	[Fact]
	public void InstructionsHoldTheCamerasUntilRead () {
		Load(2);
		Assert.False(Active("Camera 1"));
		Assert.False(Get<CameraSwitching>("CameraController").enabled);
		// The short wait lets the click's handlers run before the cameras and selection mode are
		// checked.
		Run("click Instructions/OK", "wait 0.2");
		Assert.False(Active("Instructions"));
		Assert.True(Active("Camera 1") && Active("Camera 4"));
		Assert.True(Get<CameraSwitching>("CameraController").IsInCameraSelectionMode);
	}

	[Fact]
	public void TilesAndBlockLandThenTheControlsAppear () {
		Load(2);
		// The tap picks a camera. At 1.2 s the tiles and block are still falling, and the controls
		// appear only once everything has landed.
		Run("click Instructions/OK", "tap 200 120", "wait 1.2");
		Assert.False(Active("Controls"));
		Run("wait 3");
		Assert.True(Active("Controls"));
		// Landed tiles sit with their centres at y = -1, which is the floor plane that all later
		// block positions assume.
		Assert.All(GameObject.FindGameObjectsWithTag("Tiles"), t => Assert.Equal(-1, t.transform.position.y, 3));
		Near(Vector3.zero, Block().position);
	}

	[Fact]
	public void ATapChoosesTheCameraOfItsQuarterAndFourViewBringsTheChoiceBack () {
		Play(1, 1);
		for (int camera = 1; camera <= 4; camera++) {
			if (camera > 1) {
				// Camera 1 needs no tap, because Play(1, 1) already leaves it as the only active
				// camera, as the first pass asserts.
				Run("click " + FourView, "wait 1.2");
				Assert.True(Enumerable.Range(1, 4).All(n => Active("Camera " + n)));
				Assert.False(Active("Controls"));
				Run("tap " + quarter[camera], "wait 1.2");
			}
			// Exactly one camera may be active, so the list of active names must equal the single
			// chosen one.
			Assert.Equal(new[] { "Camera " + camera }, Enumerable.Range(1, 4).Select(n => "Camera " + n).Where(Active));
			Assert.True(Active("Controls") && Active(FourView));
		}
	}

	[Fact]
	public void ArrowsRollTheBlockAndCountMoves () {
		PlayerPrefs.SetInt("button", 1);
		MoveCubie cubie = Play(1);
		Run("click Controls/Camera/UP", "wait 0.5");
		// The block is 1×2×1 and stands centred at the origin. Tipping it forward lays it along z:
		// its centre moves 0.5 + 1 = 1.5 and drops from 0 to -0.5.
		Near(new Vector3(0, -0.5f, 1.5f), Block().position);
		Run("click Controls/Camera/Down", "wait 0.5");
		Near(Vector3.zero, Block().position);
		Run("click Controls/Camera/Right", "wait 0.5");
		Near(new Vector3(1.5f, -0.5f, 0), Block().position);
		Run("click Controls/Camera/Left", "wait 0.5");
		Near(Vector3.zero, Block().position);
		// Both the field and the on-screen label must count every roll.
		Assert.Equal(4, cubie.moves);
		Assert.Equal("4", Get<UILabel>("Moves").text);
		Assert.Equal("Level : 1", Get<UILabel>("Display Level/Camera/Anchor/Panel/Label").text);
	}

	// After every roll the relabelled markers must still name the block's faces and corners, and the angles
	// must be snapped, also when the block lies along z (x at 90 or 270).
	[Fact]
	public void RollsRelabelTheMarkersAndSnapTheAngles () {
		MoveCubie cubie = Play(1);
		foreach (string way in new[] { "up", "right", "right", "up", "left", "down", "down", "left", "left", "up", "right" }) {
			Run("swipe " + way, "wait 0.5");
			// Bottom markers must lie on the floor plane. Top markers are at y 0 when the block
			// lies and y 1 when it stands, hence the small tolerance below zero.
			Assert.All(new[] { cubie.B1, cubie.B2, cubie.B3, cubie.B4 }, b => Assert.Equal(-1, b.position.y, 3));
			Assert.All(new[] { cubie.T1, cubie.T2, cubie.T3, cubie.T4 }, t => Assert.True(t.position.y > -0.01f));
			Assert.True(cubie.E5.position.y > cubie.E6.position.y);
			Near(Vector3.forward, (cubie.E3.position - cubie.E1.position).normalized);
			Near(Vector3.right, (cubie.E4.position - cubie.E2.position).normalized);
			Vector3 e = Block().eulerAngles;
			// eulerAngles run from 0 to 360, so a reading of 359.9998 passes as 90 × 4 = 360.
			Assert.All(new[] { e.x, e.y, e.z }, a => Assert.Equal(90 * Mathf.RoundToInt(a / 90), a, 3));
		}
		Assert.Equal(11, cubie.moves);
	}

	[Fact]
	public void SwipesRollTheBlockAndTheArrowsTakeNoClick () {
		MoveCubie cubie = Play(1, 2);
		Run("click Controls/Camera/UP");
		Assert.Contains("takes no click", output.ToString());
		Run("swipe right", "wait 0.5");
		// Swipe right gives the +z roll that the UP arrow gave in the arrow test, so in this view
		// the directions are turned a quarter.
		Near(new Vector3(0, -0.5f, 1.5f), Block().position);
		Run("swipe left", "wait 0.5");
		Near(Vector3.zero, Block().position);
		Run("swipe up", "wait 0.5");
		Near(new Vector3(-1.5f, -0.5f, 0), Block().position);
		Run("swipe down", "wait 0.5");
		Near(Vector3.zero, Block().position);
		Assert.Equal(4, cubie.moves);
	}

	[Fact]
	public void EachCameraMapsTheArrowsToItsOwnDirections () {
		MoveCubie cubie = Play(1);
		ButtonClicked up = Get<ButtonClicked>("Controls/Camera/UP"), down = Get<ButtonClicked>("Controls/Camera/Down");
		ButtonClicked left = Get<ButtonClicked>("Controls/Camera/Left"), right = Get<ButtonClicked>("Controls/Camera/Right");
		// Rows follow cameras 1 to 4, and columns are what bc_up, bc_down, bc_left and bc_right
		// must point to. Camera 2, for example, maps bc_up to the Right button, and each row is
		// the previous one turned a quarter.
		ButtonClicked[][] expected = { new[] { up, down, left, right }, new[] { right, left, up, down }, new[] { down, up, right, left }, new[] { left, right, down, up } };
		CameraSwitching switching = Get<CameraSwitching>("CameraController");
		Camera[] cameras = { switching.camera_1, switching.camera_2, switching.camera_3, switching.camera_4 };
		for (int camera = 0; camera < 4; camera++) {
			// ButtonsReAssigned is called directly, so no camera switch or scene input is
			// involved.
			cubie.ButtonsReAssigned(cameras[camera]);
			Assert.Equal(expected[camera], new[] { cubie.bc_up, cubie.bc_down, cubie.bc_left, cubie.bc_right });
		}
	}

	[Fact]
	public void StandingOnTheGoalSavesUnlocksAndShowsTheNextMenu () {
		Play(1);
		// Two forward rolls go from standing at the origin, to lying at z 1.5, to standing at z 3.
		// That takes 2 moves, which is the value stored as the best.
		Run("swipe up", "wait 0.5", "swipe up", "wait 0.5");
		Assert.Equal("goal", Effect());
		Assert.Equal(2, PlayerPrefs.GetInt("level_1"));
		Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
		Assert.False(Active("Controls") || Active("CameraUI"));
		Run("wait 2");
		Assert.True(Active("Next_Stage_Menu"));
		Assert.Equal(2, Singleton<Global>.Instance.adCounter);
		Run("click Next_Stage_Menu/Next");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Theory]
	[InlineData(5, 2)]
	[InlineData(1, 1)]
	public void OnlyALowerMoveCountReplacesTheBestAndReplaysUnlockNothing (int best, int saved) {
		PlayerPrefs.SetInt("level_1", best);
		PlayerPrefs.SetInt("current_level", 3);
		Play(1);
		// The 2.5 s wait covers the roughly 2 s delay before the end menu.
		Run("swipe up", "wait 0.5", "swipe up", "wait 2.5");
		Assert.Equal(saved, PlayerPrefs.GetInt("level_1"));
		Assert.Equal(3, PlayerPrefs.GetInt("current_level"));
		Assert.Equal("" + saved, Get<UILabel>("Best").text);
		Run("click Next_Stage_Menu/Menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StandingOnTheBrokenTileEndsInTheReloadMenuAndVRestores () {
		MoveCubie cubie = Play(2);
		GameObject tile = GameObject.Find("Broken Tile");
		// Two right rolls leave the block standing at x 3 on the broken tile, and both objects
		// then get rigidbodies.
		Run("swipe right", "wait 0.5", "swipe right", "wait 0.5");
		Assert.NotNull(tile.GetComponent<Rigidbody>());
		Assert.NotNull(cubie.GetComponent<Rigidbody>());
		Assert.Equal("error", Effect());
		Assert.False(Active("Controls"));
		Run("wait 2");
		Assert.True(Active("Reload_Stage_Menu"));

		// The "v" key returns to the state before the last roll. It removes both rigidbodies and
		// puts the tile back at (3, -1, 0).
		Run("key v", "wait 0.1");
		Near(new Vector3(1.5f, -0.5f, 0), Block().position);
		Assert.Null(cubie.GetComponent<Rigidbody>());
		Assert.Null(tile.GetComponent<Rigidbody>());
		Near(new Vector3(3, -1, 0), tile.transform.position);
		Assert.False(Active("Reload_Stage_Menu"));
		Assert.True(Active("Controls") && Active(FourView));
		Run("swipe left", "wait 0.5");
		Near(Vector3.zero, Block().position);
	}

	[Fact]
	public void ReloadRestartsTheLevel () {
		Play(2);
		Run("swipe right", "wait 0.5", "swipe right", "wait 2.5", "click Reload_Stage_Menu/Reload");
		Assert.Equal(3, Application.loadedLevel);
		// Reload builds a new block, so its move count starts again at 0 and the instructions show
		// again.
		Assert.Equal(0, Block().GetComponent<MoveCubie>().moves);
		Assert.True(Active("Instructions"));
	}

	[Fact]
	public void RollingBackOverTheOneTimeTilesHoleEndsInTheReloadMenu () {
		MoveCubie cubie = Play(2);
		GameObject tile = GameObject.Find("OneTime Tile");
		// After the block rolls on and back off, the one-time tile drops to y -10. The next
		// forward roll then lands over the hole.
		Run("swipe up", "wait 0.5", "swipe down", "wait 1.5");
		Assert.Equal(-10, tile.transform.position.y, 3);
		Run("swipe up", "wait 0.5");
		Assert.Equal("out", Effect());
		// Falling out shrinks the block to a scale of 0.01, and the "v" key restores the 1×2×1
		// scale.
		Near(new Vector3(0.01f, 0.01f, 0.01f), Block().localScale);
		Run("wait 2");
		Assert.True(Active("Reload_Stage_Menu"));
		Assert.False(Active("Controls"));

		Run("key v", "wait 0.1");
		Near(Vector3.zero, Block().position);
		Near(new Vector3(1, 2, 1), Block().localScale);
		Assert.True(Active("Controls"));
		Run("swipe right", "wait 0.5");
		Near(new Vector3(1.5f, -0.5f, 0), Block().position);
	}

	[Fact]
	public void CrossingTheObstacleRayEndsInTheReloadMenu () {
		Play(3);
		Run("swipe left", "wait 0.5");
		Assert.Equal("out", Effect());
		Assert.False(Active("Controls") || Active("CameraUI"));
		Run("wait 2");
		Assert.True(Active("Reload_Stage_Menu"));
		Assert.Equal(2, Singleton<Global>.Instance.adCounter);
	}

	[Fact]
	public void TheSpringPushesTheBlockOverTheGap () {
		MoveCubie cubie = Play(3);
		// The spring throws the block over the gap to stand at x 3, and this counts as 2 moves.
		Run("swipe right", "wait 1");
		Near(new Vector3(3, 0, 0), Block().position);
		Assert.Equal(2, cubie.moves);
		Assert.Equal("error", Effect());
		// Level 3 is in scene 4, the highest scene in the music table. Its end menu offers Ok,
		// which returns to scene 1.
		Run("swipe up", "wait 0.5", "swipe up", "wait 2.5", "click Next_Stage_Menu/Ok");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeReturnsToLevelSelect () {
		Play(1);
		Run("key escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicAndLevelLabelFollowTheSceneIndex () {
		string[] music = { "landing", "landing", "background 1", "background 2", "background 1" };
		// Scenes 0 and 1 show no level number.
		string[] label = { "", "", "Level : 1", "Level : 2", "Level : 3" };
		for (int scene = 4; scene >= 0; scene--) {
			Load(scene);
			Assert.Equal(music[scene], Music());
			Assert.Equal(label[scene], Get<UILabel>("Display Level/Camera/Anchor/Panel/Label").text);
		}
	}

	[Fact]
	public void AdsFollowTheirCounters () {
		AdFreqClass.adCounter = 6;
		AdFreqClass.AdFreq = 7;
		AdFreqClass.AdNetwork = 0;
		Load(2);
		Assert.Contains("interstitial loaded", output.ToString());
		// The count is taken after loading, so any "Chartboost" lines logged during Load are not
		// counted. Six calls must then add exactly two more.
		int shown = Regex.Matches(output.ToString(), "Chartboost").Count;
		for (int i = 0; i < 6; i++) GameObject.FindWithTag("Player").GetComponent<MoveCubie>().showInterstitial();
		Assert.Equal(shown + 2, Regex.Matches(output.ToString(), "Chartboost").Count);
	}
}

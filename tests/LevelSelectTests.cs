/*
 * Checks the level select scene reached from the home Play button: which levels the saved progress
 * opens and which scene each one loads, the sliding of its three panels, and the escape key's
 * return home with one SoundNew and one DisplayLevel left.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest {

	[Fact]
	public void LevelsUpToTheProgressAreOpenAndTheRestLocked () {
		// With current_level 2, levels 1 and 2 are open and level 3 is locked, and level_2 holds
		// the move count shown. Clicking locked level 3 leaves scene 1 loaded, while level 2 loads
		// scene 3, one more than its number.
		PlayerPrefs.SetInt("current_level", 2);
		PlayerPrefs.SetInt("level_2", 7);
		Run("click Canvas/Play");
		Assert.Equal("7", Get<UILabel>("Panel1/Level 2/Moves Label").text);
		Assert.False(Active("Panel/Level 1/Lock"));
		Assert.False(Active("Panel1/Level 2/Lock"));
		Assert.True(Active("Panel1/Level 2/Stage Label"));
		Assert.True(Active("Panel2/Level 3/Lock"));
		Assert.False(Active("Panel2/Level 3/Stage Label"));

		Run("click Panel2/Level 3");
		Assert.Equal(1, Application.loadedLevel);
		Run("click Panel1/Level 2");
		Assert.Equal(3, Application.loadedLevel);
	}

	// Where the panel of that level button stands.
	static float X (string button) {
		return GameObject.Find(button).transform.parent.position.x;
	}

	[Fact]
	public void PanelsSlideNextAndBack () {
		// Half a second in, the Next background is hidden; after about a second each panel has
		// moved one 5-unit step to the left.
		Run("click Canvas/Play", "click Panel/Next", "wait 0.5");
		Assert.False(Active("Panel/Next/Background"));
		Run("wait 0.6");
		Assert.Equal(-5, X("Panel/Level 1"), 3);
		Assert.Equal(0, X("Panel1/Level 2"), 3);
		Assert.True(Active("Panel/Next/Background"));

		Run("click Panel1/Next", "wait 1.1");
		Assert.Equal(-5, X("Panel1/Level 2"), 3);
		Assert.Equal(0, X("Panel2/Level 3"), 3);
		Run("click Panel2/Back", "wait 1.1", "click Panel1/Back", "wait 1.1");
		Assert.Equal(0, X("Panel/Level 1"), 3);
		Assert.Equal(10, X("Panel2/Level 3"), 3);
	}

	[Fact]
	public void EscapeReturnsHome () {
		Run("click Canvas/Play", "key escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(GameObject.FindObjectsOfType<SoundNew>());
		Assert.Single(GameObject.FindObjectsOfType<DisplayLevel>());
	}
}

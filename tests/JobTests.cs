/*
 * Drives the example's scene with host command lines and checks the positions, visibility, game
 * state, sound setting and printed output that result. Engine, PlayerPrefs and ApplicationData are
 * static, so the constructor clears them before Host.Build, or one test's objects and scores would
 * carry into the next. Console output goes to a StringWriter that Run empties first, so each call
 * returns only what its own commands printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the example's scene on a fresh engine and feeds it the example's host events.
public class JobTests {
	readonly StringWriter output = new StringWriter();

	public JobTests() {
		Engine.Reset();
		// Engine.Reset leaves ApplicationData alone, so its fields are zeroed here.
		ApplicationData.gameScro = ApplicationData.gameState = ApplicationData.level = 0;
		ApplicationData.wait = false;
		Console.SetOut(output);
		Host.Build();
	}

	string Run(params string[] lines) {
		output.GetStringBuilder().Clear();
		foreach (string line in lines) Host.Run(line);
		return output.ToString();
	}
	static float X(string name) { return Host.Find(name).transform.position.x; }
	/// <summary>
	/// Keeps, in the given order, only the names whose object is active; none active gives an empty
	/// string, which Assert.Empty accepts.
	/// </summary>
	static string Shown(string names) { return string.Join(" ", names.Split(' ').Where(n => Host.Find(n).activeSelf)); }
	static string Panels() { return Shown("castlePanel spacePanel sweetPanel"); }

	[Fact]
	public void ScoreThresholdSlidesTheNextPanelIn() {
		Assert.Contains("sound change", Run("frames 1", "set gameScro 100", "frames 1"));
		// The first frame at score 100 is expected to have moved the castle panel from 0 to -0.1,
		// within four decimals.
		Assert.Equal(-0.1f, X("castlePanel"), 4);
		Assert.Equal(1, ApplicationData.gameState);
		Assert.Equal("castlePanel spacePanel", Panels());
		Run("frames 100");
		// Each panel is expected one spacing of 10 left of where Host.Build put it: 0, 10, 20
		// become -10, 0, 10.
		Assert.Equal((-10, 0, 10), (X("castlePanel"), X("spacePanel"), X("sweetPanel")));
		Assert.Equal(2, ApplicationData.gameState);
		Assert.Equal("spacePanel", Panels());
	}

	[Fact]
	public void PanelSlidesSilentlyWithSoundOff() {
		PlayerPrefs.SetInt("sound", 0);
		// With the setting at 0 the same slide is expected to print nothing, not even "sound
		// change".
		Assert.Empty(Run("frames 1", "set gameScro 100", "frames 1"));
		Assert.Equal(1, ApplicationData.gameState);
	}

	[Fact]
	public void GameOverRollsThePanelsBack() {
		Run("frames 1", "set gameScro 100", "frames 110", "set gameScro 0", "set gameState 4", "frames 110");
		Assert.Equal((0, 10, 20), (X("castlePanel"), X("spacePanel"), X("sweetPanel")));
		Run("set gameState 0", "frames 1");
		Assert.Equal(0, ApplicationData.gameState);
		Assert.Equal("castlePanel", Panels());
	}

	[Fact]
	public void ThirdPanelSlidesInAndAllRollBack() {
		Run("frames 1", "set gameScro 100", "frames 110", "set gameScro 300", "frames 110");
		Assert.Equal((-10, 0), (X("spacePanel"), X("sweetPanel")));
		Assert.Equal("sweetPanel", Panels());
		Run("set gameScro 0", "set gameState 4", "frames 210");
		Assert.Equal((0, 10, 20), (X("castlePanel"), X("spacePanel"), X("sweetPanel")));
	}

	[Fact]
	public void ScoresPastTheLastPanelKeepItAndStateThreeStays() {
		// A fourth score of 600 is added while only three panels exist.
		Host.Find("scenes").GetComponent<ChangeScene>().sigleSco = new[] { 0, 100, 300, 600 };
		Run("frames 1", "set gameState 3", "set gameScro 100", "frames 110");
		Assert.Equal(3, ApplicationData.gameState);
		Run("set gameState 0", "frames 1", "set gameScro 600", "frames 110");
		Assert.Equal((-10, 0), (X("spacePanel"), X("sweetPanel")));
		Assert.Equal((2, "sweetPanel"), (ApplicationData.gameState, Panels()));
	}

	[Fact]
	public void TaggedColliderOnTheGroundEndsTheGame() {
		ApplicationData.level = 3;
		Run("hit ground ball");
		Assert.Equal((4, 0), (ApplicationData.gameState, ApplicationData.level));
		// group, the ball's parent, is expected gone while holder above it stays.
		Assert.Null(Host.Find("group"));
		Assert.NotNull(Host.Find("holder"));
	}

	[Fact]
	public void GroundKeepsStateFiveAndDestroysUntaggedCollidersWithoutEnding() {
		Run("set gameState 5", "hit ground ball");
		Assert.Equal(5, ApplicationData.gameState);
		// box is a child of crate, made after Build; it gets a Collider so "hit ground box" has
		// one to pass.
		new GameObject("box").transform.parent = new GameObject("crate").transform;
		Host.Find("box").AddComponent<Collider>();
		Run("set gameState 0", "hit ground box");
		Assert.Equal(0, ApplicationData.gameState);
		Assert.Null(Host.Find("crate"));
	}

	[Fact]
	public void BallSleepsUntilDroppedAndWhileWaiting() {
		Rigidbody body = Host.Find("ball").GetComponent<Rigidbody>();
		Run("set gameState 2", "frames 1");
		Assert.True(body.sleeping);
		Run("send ball setRigidbody");
		// The expected -10 matches pow 10 from Host.Build.
		Assert.Equal((false, -10f), (body.sleeping, body.force.y));
		Run("set wait true", "frames 1");
		Assert.True(body.sleeping);
		Run("set wait false", "frames 1");
		Assert.False(body.sleeping);
	}

	[Fact]
	public void DroppedBallFollowsTheMouseAndTouchesOnce() {
		Assert.Empty(Run("frames 1", "drag ball 3 4"));
		// Before setRigidbody the drag is expected to print nothing and leave the ball at x 5.
		Assert.Equal(5, X("ball"));
		// The particle is expected at x 5, where the ball was before the 3, 4 move, and the ball
		// then at (8, 4, 0).
		Assert.Equal("sound touched\nparticle at (5.00, 0.00, 0.00)\n", Run("send ball setRigidbody", "drag ball 3 4"));
		Assert.Equal(new Vector3(8, 4, 0), Host.Find("ball").transform.position);
		Assert.Empty(Run("drag ball 3 4"));
		// The third drag prints nothing, yet the ball still moves 3 further, to x 11.
		Assert.Equal(11, X("ball"));
	}

	[Fact]
	public void ExitQuitsAndPlaysTheClick() {
		Assert.Equal("quit\nsound click\n", Run("frames 1", "click exit"));
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void EffectsPlayOnlyWithSoundOn() {
		// Each send line names "Main Camera", which Host.Name rebuilds from two words, followed by
		// a Play method.
		string[] sends = new[] { "Touch", "Expt", "Water", "Click", "Reco", "Count" }.Select(s => "send Main Camera Play" + s).ToArray();
		// The expected names are the PalySound fields' names, since Host.Build names each sound's
		// object after its field.
		Assert.Equal("sound touched\nsound expt\nsound water\nsound click\nsound newreco\nsound count\n", Run(new[] { "frames 1" }.Concat(sends).ToArray()));
		PlayerPrefs.SetInt("sound", 0);
		Assert.Empty(Run(new[] { "frames 1" }.Concat(sends).ToArray()));
	}

	[Fact]
	public void ScoreCountsUpByTenAndBackToZero() {
		TextMesh text = Host.Find("score").GetComponent<TextMesh>();
		Run("set gameScro 30", "frames 1");
		// Text is expected to climb 10 per frame: 10 after one frame, 30 after five more, then 0
		// one frame after the score drops.
		Assert.Equal("10", text.text);
		Run("frames 5");
		Assert.Equal("30", text.text);
		Run("set gameScro 0", "frames 1");
		Assert.Equal("0", text.text);
	}

	[Fact]
	public void IconsShowTheSettingAndHideWhileSliding() {
		Run("frames 1");
		Assert.Equal("soundOn help", Shown("soundOn soundOff help"));
		PlayerPrefs.SetInt("sound", 0);
		Run("frames 1");
		Assert.Equal("soundOff help", Shown("soundOn soundOff help"));
		Run("set gameState 1", "frames 1");
		Assert.Empty(Shown("soundOn soundOff help"));
	}

	[Fact]
	public void SoundIconClickFlipsTheSetting() {
		Run("click soundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Run("click soundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void ThemeButtonsShowOneAndHideTheOthers() {
		// Each gui line presses the button with that text for one frame; pressing castle/hide
		// twice first hides castle, then shows it alone.
		Run("gui castle/hide");
		Assert.Equal("space sweet", Shown("castle space sweet"));
		Run("gui castle/hide");
		Assert.Equal("castle", Shown("castle space sweet"));
		Run("gui space/hide");
		Assert.Equal("space", Shown("castle space sweet"));
		Run("gui sweet/hide");
		Assert.Equal("sweet", Shown("castle space sweet"));
	}

	[Fact]
	public void HelpButtonShowsAndHidesTheImage() {
		// helpImage starts inactive from Host.Build, so the first click is expected to show it.
		Run("click help");
		Assert.True(Host.Find("helpImage").activeSelf);
		Run("click help");
		Assert.False(Host.Find("helpImage").activeSelf);
	}
}

/*
 * Drives the built game through Play with taps, frame counts and direct commands, then checks the
 * printed level goals: the countdown, the finish line, glow-point stops, the level-complete call,
 * unlocking and the complete screen. Each array piece is what followed one screen command, so
 * later prefs and scene logs land in that same piece.
 */
using System.Linq;
using Xunit;

public class GoalTests {
	/// <summary>
	/// Complete fires the level-complete call and waits the 420 frames it takes to finish; Next
	/// taps the complete screen at 0.47 0.38 so the following level loads.
	/// </summary>
	const string Complete = "send level_complete\nframes 420\n", Next = "tap 0.47 0.38\nframes 1\n";

	[Fact]
	public void CompletingALevelUnlocksTheNextCard() {
		// The first pass leaves level 1 and browses to the second card while it is still locked.
		// The second pass clears level 1 by placing the bus past the 290 finish and waiting 121
		// frames, then plays the second card.
		string[] s = Play.Screens(Play.ToLevel1 + "tap 0.02 0.05\ntap 0.47 0.7\ntap 0.17 0.48\ntap 0.84 0.46\nframes 1\nscreen\n"
			+ "tap 0.16 0.46\ntap 0.5 0.45\nframes 1\nplace Bus 0 0 300\nframes 121\ntap 0.47 0.7\ntap 0.17 0.48\ntap 0.84 0.46\ntap 0.5 0.45\nframes 1\nprefs");
		Assert.Contains("texture Locked", s[1]);
		Assert.Contains("pref L1Completed = 1\n", s[1]);
		Assert.Contains("scene 3 Level2 loaded", s[1]);
	}

	[Fact]
	public void TimerCountsDownOneTickPer30FramesToGameOver() {
		// 238 ticks of 30 frames (7140 frames) take the label from 240 to 2. The next 30 frames
		// end the game instead of showing 1.
		string[] s = Play.Screens(Play.ToLevel1 + "screen\nframes 30\nscreen\nframes 7110\nscreen\nframes 30\nscreen");
		Assert.Contains("label 21 \"240\" at 0.76", s[1]);
		Assert.Contains("label 21 \"239\" at 0.76", s[2]);
		Assert.Contains("label 21 \"2\" at 0.76", s[3]);
		Assert.Contains("texture game over", s[4]);
	}

	[Fact]
	public void ReachingTheFinishClearsTheLevelTwoSecondsLater() {
		// 289.9 is just short of the finish, so the prefs dump in s[0] shows no clear. At 290 the
		// strip stays for 120 frames, and the level screen shows on frame 121.
		string[] s = Play.Screens(Play.ToLevel1 + "place Bus 0 0 289.9\nframes 1\nprefs\nplace Bus 0 0 290\nframes 120\nscreen\nframes 1\nscreen\nprefs");
		Assert.DoesNotContain("LevelCleared", s[0]);
		Assert.Contains("texture strip", s[1]);
		Assert.Contains("texture level", s[2]);
		Assert.Contains("pref LevelCleared = 1\n", s[2]);
	}

	[Fact]
	public void TwoStopsSwitchTheGlowPointsAndCompleteTheLevel() {
		// SoundOn is needed for the pick sound to be heard. 180 frames at GlowPoint1 play the
		// sound but keep the point, and one more frame swaps in GlowPoint2 and the benches. After
		// a 181-frame stay at GlowPoint2, 119 frames still show no complete screen, and the next
		// frame does.
		string[] s = Play.Screens(Play.SoundOn + Play.ToLevel1 + Complete + Next
			+ "screen\nstay GlowPoint1 180\nframes 1\nscreen\nstay GlowPoint1 1\nframes 1\nscreen\nstay GlowPoint2 181\nframes 119\nscreen\nframes 1\nscreen");
		Assert.Contains("object GlowPoint1\n  object ArrowDirection1\n", s[1]);
		Assert.Contains("heard: GlowPickSound", s[2]);
		Assert.Contains("object GlowPoint1", s[2]);
		Assert.Contains("object GlowPoint2\n  object Benches1\n  object ArrowDirection2\n", s[3]);
		Assert.Contains("object Benches1\n  object Benches2\n  object ArrowDirection2\n", s[4]);
		Assert.DoesNotContain("GlowPoint", s[4]);
		Assert.DoesNotContain("texture level", s[4]);
		Assert.Contains("texture level", s[5]);
	}

	[Fact]
	public void LevelCompleteScreenGoesNextRestartsOrGoesToTheMenu() {
		// Fifteen complete-and-next rounds carry play from Level1 to Level16, whose complete
		// screen shows no button 11.
		string chain = string.Concat(Enumerable.Repeat(Complete + Next, 15));
		// The 0.47 0.54 tap restarts Level1, which shows up as its reload log in s[1].
		string[] s = Play.Screens(Play.ToLevel1 + Complete + "screen\ntap 0.47 0.54\nframes 1\n" + chain + Complete + "screen\ntap 0.47 0.38\ntap 0.47 0.7\nframes 1\nscreen");
		Assert.Contains("texture level", s[1]);
		Assert.Contains("button 11 at 0.3 0.33", s[1]);
		Assert.Contains("scene 2 Level1 loaded\nanalytics", s[1]);
		Assert.StartsWith("scene 17 Level16", s[2]);
		Assert.Contains("texture level", s[2]);
		Assert.DoesNotContain("button 11", s[2]);
		Assert.StartsWith("scene 0 MainMenu", s[3]);
	}

	[Fact]
	public void LevelCompleteCallCompletesSevenSecondsLater() {
		// 419 frames after the call the strip still shows, and frame 420 brings the complete
		// screen.
		string[] s = Play.Screens(Play.ToLevel1 + "send level_complete\nframes 419\nscreen\nframes 1\nscreen");
		Assert.Contains("texture strip", s[1]);
		Assert.Contains("texture level", s[2]);
	}

	[Fact]
	public void EachLevelLogsItsScreenNames() {
		string output = Play.Run(Play.ToLevel1 + Complete + Next);
		// Every level load logs two analytics screen names, one with a space and one without.
		Assert.Contains("scene 2 Level1 loaded\nanalytics screen Level 1\nanalytics screen Level1\n", output);
		Assert.Contains("scene 3 Level2 loaded\nanalytics screen Level 2\nanalytics screen Level2\n", output);
	}
}

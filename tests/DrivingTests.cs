/*
 * Each test joins commands such as tap, touch, hit and frames into one script, usually starting
 * from Play.ToLevel1, and runs it through the Play helpers. It then checks the text that the
 * screen command prints: drawn GUI items, wheel and audio values per object, and sounds heard. The
 * assertions read s[k] as the k-th screen report, together with whatever is printed after it
 * before the next one.
 */
using System.Linq;
using Xunit;

public class DrivingTests {
	[Fact]
	public void SoundSettingMutesOrLetsTheLevelBeHeard() {
		// Without Play.SoundOn, the crash adds nothing, and the heard line ends straight after the
		// colon.
		Assert.Contains("heard:\n", Play.Run(Play.ToLevel1 + "hit Wall\nscreen"));
		Assert.Contains("heard: car_crash\n", Play.Run(Play.SoundOn + Play.ToLevel1 + "hit Wall\nscreen"));
	}

	[Fact]
	public void PedalsAndGearDriveTheWheels() {
		// Each point falls inside a pad built by Program.Pad: 0.9 0.75 in Acc (x 0.86 to 0.98, y
		// 0.6 to 0.95 from the top), 0.78 0.8 in Brake (x 0.72 to 0.84, y 0.7 to 0.95), and 0.96
		// 0.3 in Background_Gare (x 0.93 to 0.99, y 0.18 to 0.52).
		string[] s = Play.Screens(Play.ToLevel1 + "press 0.9 0.75\nframes 60\nscreen\nrelease\nframes 10\nscreen\npress 0.78 0.8\nframes 1\nscreen\n"
			+ "release\nkey R\npress 0.9 0.75\nframes 30\nscreen\nrelease\ntouch 1 began 0.96 0.3\ntouch 1 ended 0.96 0.3\n"
			+ "touch 2 began 0.9 0.75\nframes 30\nscreen\nkey R\nkey A\nframes 1\nscreen");
		Assert.Contains("texture strip at 0 0", s[1]);
		Assert.Contains("label 21 \"35\" at 0.475", s[1]);
		Assert.Contains("label 21 \"100\" at 0.18", s[1]);
		Assert.Contains("texture Gare at 0.943 0.4", s[1]);
		Assert.Contains("object Bus pitch 2.7", s[1]);
		Assert.Contains("object FL rpm 240", s[1]);
		Assert.Contains("object FL rpm 144", s[2]);
		Assert.DoesNotContain("Light", s[2]);
		// The lights show only in the brake frame, listed next to each other in the order
		// BuildLevel made them.
		Assert.Contains("object LeftLight\n  object RightLight", s[3]);
		Assert.Contains("texture Gare at 0.943 0.2", s[4]);
		Assert.Contains("object FL rpm -120", s[4]);
		Assert.Contains("texture Gare at 0.943 0.4", s[5]);
		Assert.Contains("object FL rpm 140", s[5]);
		Assert.Contains("texture Gare at 0.943 0.4", s[6]);
	}

	[Fact]
	public void WheelTurnsTheFrontWheelsReturnsAndSwitchesToArrows() {
		// The points circle the centre of the drawn sterring texture, (0.02 + 0.22/2, 0.5 +
		// 0.391/2) ≈ (0.13, 0.6956), visiting right, below, left and above; the script goes round
		// twice.
		const string circle = "drag 0.2 0.6956\ndrag 0.131 0.84\ndrag 0.129 0.84\ndrag 0.06 0.6956\ndrag 0.129 0.55\ndrag 0.131 0.55\n";
		// 0.3 0.87 lies in the left pad (x 0.26 to 0.34, y 0.8 to 0.95). The move to 0.5 0.5 takes
		// the finger off it before it lifts. The first tap at 0.1 0.42 shows the arrows, and the
		// second brings the wheel back.
		string[] s = Play.Screens(Play.ToLevel1 + "tap 0.1 0.42\npress 0.3 0.87\nframes 1\nscreen\nrelease\nframes 1\nscreen\n"
			+ "touch 1 began 0.3 0.87\ntouch 1 moved 0.5 0.5\nscreen\ntouch 1 ended 0.5 0.5\nframes 1\nscreen\ntouch 2 began 0.3 0.87\ntouch 2 canceled 0.3 0.87\nframes 1\nscreen\n"
			+ "tap 0.1 0.42\nframes 10\nscreen\n"
			+ "press 0.13 0.55\ndrag 0.2 0.6956\nframes 1\nscreen\nrelease\nframes 14\nscreen\ntouch 3 began 0.13 0.55\n" + circle + circle + "frames 1\nscreen");
		Assert.DoesNotContain("sterring", s[1]);
		Assert.Contains("object left guitexture", s[1]);
		Assert.Contains("object FL rpm 0 steer -8.33\n", s[1]);
		// The arrows let go when the mouse is released over them, or the finger slides off and lifts, or is cancelled.
		Assert.Contains("object FL rpm 0 steer 0\n", s[2]);
		Assert.Contains("object FL rpm 0 steer -8.33\n", s[3]);
		Assert.Contains("object FL rpm 0 steer 0\n", s[4]);
		Assert.Contains("object FL rpm 0 steer 0\n", s[5]);
		Assert.Contains("texture sterring at 0.02 0.5 size 0.22 0.391\n", s[6]);
		Assert.Contains("object FL rpm 0 steer 0\n", s[6]);
		// The press at 0.13 0.55 is straight above the centre, and the drag to 0.2 0.6956 is to
		// its right, a quarter turn apart.
		Assert.Contains("texture sterring at 0.02 0.5 size 0.22 0.391 rotated 90", s[7]);
		Assert.Contains("object FL rpm 0 steer 4.5\n", s[7]);
		// After fourteen frames without input, the wheel is drawn unrotated again.
		Assert.Contains("texture sterring at 0.02 0.5 size 0.22 0.391\n", s[8]);
		Assert.Contains("object FR rpm 0 steer 25\n", s[9]);
	}

	[Fact]
	public void HornSoundsTheSirenAndWaitsOutItsTime() {
		// At 1/60 s per frame, 140 frames are about 2.33 s and six more pass 2.42 s, so s[2] and
		// s[3] bracket the end of the horn.
		string[] s = Play.Screens(Play.SoundOn + Play.ToLevel1 + "tap 0.128 0.7\nframes 1\nscreen\ntap 0.128 0.7\nframes 140\nscreen\n"
			+ "frames 6\nscreen\ntap 0.1 0.42\ntap 0.177 0.8\nframes 1\nscreen\nkey Escape\ntap 0.47 0.54\nframes 1\nscreen");
		Assert.Contains("heard: siren\n", s[1]);
		Assert.DoesNotContain("button 33", s[1]);
		Assert.Contains("heard:\n", s[2]);
		Assert.Contains("button 33 at 0.098 0.649", s[3]);
		Assert.Contains("heard: siren\n", s[4]);
		// A restart while the horn sounds leaves it ready in the new level.
		Assert.Contains("button 33 at 0.098 0.649", s[5]);
	}

	[Fact]
	public void CrashesCostHealthAndWaterOrNoHealthEndTheGame() {
		string[] s = Play.Screens(Play.SoundOn + Play.ToLevel1 + "hit Wall\nhit Road\nhit Terrain\nhit Bullet1\nhit Bench\nframes 1\nscreen\n"
			+ "hit Water\nframes 118\nscreen\nframes 2\nscreen");
		Assert.Contains("label 21 \"95\" at 0.18", s[1]);
		Assert.Contains("heard: car_crash\n", s[1]);
		Assert.Contains("label 21 \"90\" at 0.18", s[2]);
		Assert.Contains("texture game over", s[3]);
		string[] t = Play.Screens(Play.ToLevel1 + string.Concat(Enumerable.Repeat("hit Wall\n", 20)) + "frames 178\nscreen\nframes 2\nscreen");
		Assert.Contains("label 21 \"0\" at 0.18", t[1]);
		Assert.Contains("texture game over", t[2]);
	}

	[Fact]
	public void PauseStopsTheTimerUntilResumeRestartOrMenu() {
		// At timeScale 1, sixty frames are one second. 0.02 0.05 lies in the Pause pad (x 0.01 to
		// 0.04, y 0.015 to 0.085).
		string[] s = Play.Screens(Play.ToLevel1 + "frames 60\nscreen\nkey Escape\nframes 300\nscreen\ntap 0.47 0.38\nframes 1\nscreen\n"
			+ "tap 0.02 0.05\nframes 300\ntap 0.47 0.38\nframes 1\nscreen\ntouch 1 began 0.02 0.05\ntouch 1 ended 0.02 0.05\nframes 300\nscreen\n"
			+ "tap 0.47 0.54\nframes 1\nscreen\nkey Escape\nframes 1\ntap 0.47 0.7\nframes 1\nscreen");
		Assert.Contains("label 21 \"238\" at 0.76", s[1]);
		Assert.Contains("texture boxas at 0.16 0.06", s[2]);
		Assert.Contains("button 0 at 0.3 0.33", s[2]);
		Assert.DoesNotContain("label", s[2]);
		Assert.Contains("label 21 \"238\" at 0.76", s[3]);
		Assert.Contains("label 21 \"238\" at 0.76", s[4]);
		Assert.Contains("texture boxas at 0.16 0.06", s[5]);
		Assert.StartsWith("scene 2 Level1\n  texture strip", s[6]);
		// The restart tap comes after the fifth report, so its load line is found in s[5], while
		// s[6] begins with the new level's screen.
		Assert.Contains("scene 2 Level1 loaded", s[5]);
		Assert.StartsWith("scene 0 MainMenu", s[7]);
	}

	[Fact]
	public void GameOverScreenRestartsOrGoesToTheMenu() {
		// The taps aim at the two buttons asserted below, at y 0.35 and 0.55.
		string[] s = Play.Screens(Play.ToLevel1 + "hit Water\nframes 121\nscreen\ntap 0.47 0.4\nframes 1\nscreen\nhit Water\nframes 121\ntap 0.47 0.6\nframes 1\nscreen");
		Assert.Contains("texture game over", s[1]);
		Assert.Contains("button 10 at 0.3 0.35", s[1]);
		Assert.Contains("button 9 at 0.3 0.55", s[1]);
		Assert.Contains("scene 2 Level1 loaded", s[1]);
		Assert.StartsWith("scene 2 Level1\n  texture strip", s[2]);
		Assert.StartsWith("scene 0 MainMenu", s[3]);
	}
}

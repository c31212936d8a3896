/*
 * Taps menu spots given as fractions of the screen and checks what each one opens: level
 * selection, the settings toggles and their prefs, the share and store URLs, help, the exit prompt
 * and card browsing. Each array piece is what followed one screen command.
 */
using Xunit;

public class MenuTests {
	[Fact]
	public void PlayOpensTheLevelSelection() {
		Assert.Contains("screen: scene 1 LevelSelection", Play.Run("tap 0.17 0.48\nframes 1\nscreen"));
	}

	[Fact]
	public void SettingsTogglesFlipOncePerClickAndBackCloses() {
		// Two clicks flip Sound from 0 to 1 and back to 0, while the 0.75 0.46 tap sets Music to
		// 1. The last prefs dump ends s[2]. Tapping 0.87 0.94 closes settings, and button 0 of the
		// main menu comes back.
		string[] s = Play.Screens("tap 0.34 0.48\nframes 1\nscreen\ntap 0.75 0.32\nframes 1\nscreen\nprefs\ntap 0.75 0.46\ntap 0.75 0.32\nprefs\ntap 0.87 0.94\nframes 1\nscreen");
		Assert.Contains("texture SettingsBG", s[1]);
		Assert.Contains("button 18 at 0.68 0.275", s[1]);
		Assert.Contains("button 19 at 0.68 0.275", s[2]);
		Assert.Contains("pref Sound = 1\n", s[2]);
		Assert.EndsWith("pref Music = 1\npref Sound = 0\n", s[2]);
		Assert.DoesNotContain("SettingsBG", s[3]);
		Assert.Contains("button 0 at 0.1 0.35", s[3]);
	}

	[Fact]
	public void ShareAndMoreGamesOpenTheirUrls() {
		// No frames pass between the two taps, yet both URLs are printed.
		string output = Play.Run("tap 0.5 0.48\ntap 0.68 0.48");
		Assert.Contains("open URL http://www.facebook.com/sharer/sharer.php?u=", output);
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=", output);
	}

	[Fact]
	public void HelpShowsUntilEscape() {
		string[] s = Play.Screens("tap 0.85 0.48\nframes 1\nscreen\nkey Escape\nframes 1\nscreen");
		Assert.Contains("texture HelpScreenT", s[1]);
		Assert.DoesNotContain("button", s[1]);
		Assert.DoesNotContain("HelpScreenT", s[2]);
	}

	[Fact]
	public void ExitNoAndBackCloseAndYesQuits() {
		// 0.62 0.5 answers no, and a second 0.87 0.94 backs out. 0.37 0.5 answers yes, so the game
		// quits and the last screen command never prints, which leaves four pieces.
		string[] s = Play.Screens("tap 0.87 0.94\nframes 1\nscreen\ntap 0.62 0.5\nframes 1\nscreen\ntap 0.87 0.94\ntap 0.87 0.94\nframes 1\nscreen\n"
			+ "tap 0.87 0.94\ntap 0.37 0.5\nframes 1\nscreen");
		Assert.Contains("texture ExitBG", s[1]);
		Assert.DoesNotContain("ExitBG", s[2]);
		Assert.DoesNotContain("ExitBG", s[3]);
		Assert.EndsWith("quit\n", s[3]);
		Assert.Equal(4, s.Length);
	}

	[Fact]
	public void LevelSelectionBrowsesLockedAndOpenCards() {
		// Three more right taps from the second card reach the fourth card, which is still locked,
		// and tapping 0.5 0.45 there stays on LevelSelection. Back, play and select then log the
		// loading indicator before Level1 loads within 60 frames.
		string[] s = Play.Screens("tap 0.17 0.48\ntap 0.16 0.46\nframes 1\nscreen\ntap 0.84 0.46\nframes 1\nscreen\n"
			+ "tap 0.84 0.46\ntap 0.84 0.46\ntap 0.84 0.46\ntap 0.5 0.45\nframes 2\nscreen\ntap 0.87 0.94\n"
			+ "tap 0.17 0.48\ntap 0.5 0.45\nframes 60\nscreen");
		Assert.Contains("texture L1T", s[1]);
		Assert.Contains("texture L2T", s[2]);
		Assert.Contains("texture Locked", s[2]);
		Assert.Contains("texture LockScreen", s[2]);
		Assert.DoesNotContain("button 15", s[2]);
		Assert.StartsWith("scene 1 LevelSelection", s[3]);
		Assert.Contains("texture L4T", s[3]);
		Assert.Contains("scene 0 MainMenu loaded\nscene 1 LevelSelection loaded\nactivity indicator Small\nscene 2 Level1 loaded", s[3]);
		Assert.StartsWith("scene 2 Level1", s[4]);
	}
}

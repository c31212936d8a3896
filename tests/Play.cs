using System;
using System.Diagnostics;
using System.IO;

// Runs the start (the example) with typed commands and gives back what it printed.
static class Play {
	public const string SoundOn = "tap 0.34 0.48\ntap 0.75 0.32\ntap 0.87 0.94\n";
	public const string ToLevel1 = "tap 0.17 0.48\ntap 0.5 0.45\nframes 1\n";

	public static string Run(string commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
			RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process example = Process.Start(start)) {
			example.StandardInput.Write(commands + "\n");
			example.StandardInput.Close();
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			return output;
		}
	}

	// What each `screen` printed, after what came before the first.
	public static string[] Screens(string commands) { return Run(commands).Split("screen: "); }
}

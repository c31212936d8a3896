// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3), written for this project; it is not
// the plug-in's code. Its object is in every scene; LogScreen prints the screen name it is given.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public static GoogleAnalyticsV3 instance;

	void Awake() {
		instance = this;
	}

	public void LogScreen(string title) {
		Console.WriteLine("analytics screen " + title);
	}
}

/*
 * Runs the countdown and finish check for the odd-numbered levels. Start logs the screen to Google
 * Analytics, clears the shared game-over flag and the LevelComplete preference, and picks a
 * starting time from the scene name. Update turns frames into a falling timer, raises game over
 * near zero, and marks the level cleared once the player nears the finish point. OnGUI shows the
 * time while play runs, and PlayerPrefs strings carry pause and completion state between scripts.
 */
using UnityEngine;
using UnityEngine.UI;

    public class Level1Script : MonoBehaviour {

	public GameObject Player;
	public GameObject FinishPoint;
	
	float SH = Screen.height;
	float SW = Screen.width;
	/// <summary>
	/// Value shown on screen, recomputed every frame as timer1 minus counter.
	/// </summary>
	float timer;

	bool levelBool;

	GUISkin stripskin;
	/// <summary>
	/// Starting time for this scene, set once in Start from the scene name.
	/// </summary>
	float timer1;
	/// <summary>
	/// Ticks counted so far; only Update changes it.
	/// </summary>
	int counter;


	void Start () {

		if (Application.loadedLevelName == "Level1")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level1");
			}
		}

		if (Application.loadedLevelName == "Level3")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level3");
			}
		}

		if (Application.loadedLevelName == "Level5")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level5");
			}
		}

		if (Application.loadedLevelName == "Level7")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level7");
			}
		}

		if (Application.loadedLevelName == "Level9")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level9");
			}
		}

		if (Application.loadedLevelName == "Level11")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level11");
			}
		}

		if (Application.loadedLevelName == "Level13")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level13");
			}
		}

		if (Application.loadedLevelName == "Level15")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level15");
			}
		}

		counter = 0;
				// Must be loaded before the first OnGUI call, which reads customStyles[21] from
				// this skin.
				stripskin = Resources.Load ("Skin", typeof(GUISkin)) as GUISkin;

		CanControlScript.GameOver = false;
		levelBool = false;


		// Each later odd level starts 20 lower: Level1 gets 240 and Level15 gets 100. Any other
		// scene name leaves timer1 at 0, so the first Update sets GameOver.
		if (Application.loadedLevelName == "Level1")            // time set
		{
			timer1 = 240f;
		}

		else if(Application.loadedLevelName == "Level3")
		{
			timer1 = 220f;
		}

		else if(Application.loadedLevelName == "Level5")
		{
			timer1 = 200f;
		}

		else if(Application.loadedLevelName == "Level7")
		{
			timer1 = 180f;
		}

		else if(Application.loadedLevelName == "Level9")
		{
			timer1 = 160f;
		}

		else if(Application.loadedLevelName == "Level11")
		{
			timer1 = 140f;
		}

		else if(Application.loadedLevelName == "Level13")
		{
			timer1 = 120f;
		}

		else if(Application.loadedLevelName == "Level15")
		{
			timer1 = 100f;
		}

		// Reset here so that Update keeps counting and OnGUI keeps drawing until LevelComplete
		// writes True.
		PlayerPrefs.SetString("LevelComplete", "False");
	}
	
	void Update () {

		if (PlayerPrefs.GetString ("Pause_Pressed") == "False" && PlayerPrefs.GetString ("Game_Over") == "False" && PlayerPrefs.GetString("LevelComplete") == "False")
		{
			// The counter rises once per 30 rendered frames, so its pace follows the frame rate:
			// at 60 fps the shown value drops by two each second.
			if (Time.frameCount % 30 == 0)
			{
				counter = counter + 1;

			}
		}

		// Example: in Level1 with counter at 40, timer is 240 - 40 = 200.
		timer = timer1 - counter;


		// The check runs every frame, whether or not the game is paused, so GameOver stays set
		// once timer reaches 1 or less.
		if(timer <= 1)
		{
			CanControlScript.GameOver = true;
		}


		// Within 10 units of the finish point, the scene's number is stored in LevelCleared.
		if (Vector3.Distance(Player.transform.position,FinishPoint.transform.position) <=10f)
		{
			levelBool = true;

			if (Application.loadedLevelName == "Level1")
			{
				PlayerPrefs.SetInt("LevelCleared", 1);

			}

			else if(Application.loadedLevelName == "Level3")
			{
				PlayerPrefs.SetInt("LevelCleared", 3);
			}

			else if(Application.loadedLevelName == "Level5")
			{
				PlayerPrefs.SetInt("LevelCleared", 5);
			}

			else if(Application.loadedLevelName == "Level7")
			{
				PlayerPrefs.SetInt("LevelCleared", 7);
			}

			else if(Application.loadedLevelName == "Level9")
			{
				PlayerPrefs.SetInt("LevelCleared", 9);
			}

			else if(Application.loadedLevelName == "Level11")
			{
				PlayerPrefs.SetInt("LevelCleared",11);
			}

			else if(Application.loadedLevelName == "Level13")
			{
				PlayerPrefs.SetInt("LevelCleared",13);
			}

			else if(Application.loadedLevelName == "Level15")
			{
				PlayerPrefs.SetInt("LevelCleared",15);
			}

		}

		// Nothing in this script clears levelBool, so the first LevelComplete call lands two
		// seconds after the player first arrives.
		if(levelBool)
		{
			Invoke("LevelComplete",2f);
		}

	

	}

		void LevelComplete()
		{
		// Writing True stops the counter in Update and hides the timer label in OnGUI.
		PlayerPrefs.SetString("LevelComplete","True");
		}





	void OnGUI()
	{
		
		
		GUI.skin = stripskin;


		// Same pause and completion tests as in Update, plus the game-over flag, so the label
		// vanishes as soon as play stops.
		if(!CanControlScript.GameOver && PlayerPrefs.GetString("Pause_Pressed") == "False" && PlayerPrefs.GetString("LevelComplete") == "False")
		{
		GUI.Label (new Rect (Screen.width * 0.76f, Screen.height * 0.015f, Screen.width * 0.1f, Screen.height * 0.1f),""+ timer,stripskin.customStyles[21]);

		}

	}


}

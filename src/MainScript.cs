/*
 * Drives the even-numbered levels, in which the vehicle must stop at two glowing points in order.
 * Start logs the screen to Google Analytics, resets the shared flags, picks a starting time from
 * the scene name, and shows only the first glow point and arrow. OnTriggerStay adds up how long
 * the vehicle stays inside each stop's trigger. Update compares those totals to 3 seconds to move
 * on to the second stop, and after that to schedule LevelComplete. The countdown and its label
 * work as in the odd-level script, sharing CanControlScript.GameOver and the PlayerPrefs strings.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

	public GameObject GlowPoint1;
	public GameObject GlowPoint2;

	/// <summary>
	/// Seconds spent inside the first stop (tag Majic). The second stop sets it back to zero.
	/// </summary>
	float time;
	/// <summary>
	/// Seconds spent inside the second stop (tag Majic1).
	/// </summary>
	float time1;

	public GameObject MainCamera;

	float SH = Screen.height;
	float SW = Screen.width;
	public AudioClip GlowPickSound;

	public GameObject Benches1;
	public GameObject Benches2;
	public GameObject ArrowDirection1;
	public GameObject ArrowDirection2;

	GUISkin stripskin;
	float timer1;
	float timer;
	int counter;


	void Start () {

		if (Application.loadedLevelName == "Level2")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level2");
			}
		}

		if (Application.loadedLevelName == "Level4")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level4");
			}
		}

		if (Application.loadedLevelName == "Level6")
		{
			if (GoogleAnalyticsV3.instance != null) 
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level6");
			}
		}

		if (Application.loadedLevelName == "Level8")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level8");
			}
		}

		if (Application.loadedLevelName == "Level10")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level10");
			}
		}

		if (Application.loadedLevelName == "Level12")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level12");
			}
		}

		if (Application.loadedLevelName == "Level14")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level14");
			}
		}

		if (Application.loadedLevelName == "Level16")
		{
			if (GoogleAnalyticsV3.instance != null)
			{
				GoogleAnalyticsV3.instance.LogScreen ("Level16");
			}
		}

		counter = 0;
		
				CanControlScript.GameOver = false;
				stripskin = Resources.Load ("Skin", typeof(GUISkin)) as GUISkin;

				PlayerPrefs.SetString("LevelComplete", "False");

		if (Application.loadedLevelName == "Level2")            // time set
		{
			// Each later even level starts 20 lower: Level2 gets 240 and Level16 gets 100.
			timer1 = 240f;
		}

		else if(Application.loadedLevelName == "Level4")
		{
			timer1 = 220f;
		}

		else if(Application.loadedLevelName == "Level6")
		{
			timer1 = 200f;
		}

		else if(Application.loadedLevelName == "Level8")
		{
			timer1 = 180f;
		}

		else if(Application.loadedLevelName == "Level10")
		{
			timer1 = 160f;
		}

		else if(Application.loadedLevelName == "Level12")
		{
			timer1 = 140f;
		}

		else if(Application.loadedLevelName == "Level14")
		{
			timer1 = 120f;
		}

		else if(Application.loadedLevelName == "Level16")
		{
			timer1 = 100f;
		}

		// Both stop totals must start at zero, because the first-touch sound in OnTriggerStay
		// depends on it.
		time = 0f;
		time1 = 0f;

		// Starting layout: only the first stop and its arrow are visible, and both bench groups
		// are hidden.
		GlowPoint1.SetActive(true);
		GlowPoint2.SetActive(false);
		Benches1.SetActive(false);
		Benches2.SetActive(false);

		ArrowDirection1.SetActive (true);
		ArrowDirection2.SetActive (false);

	}
	
	
	void Update () {


		if (PlayerPrefs.GetString ("Pause_Pressed") == "False" && PlayerPrefs.GetString ("Game_Over") == "False" && PlayerPrefs.GetString("LevelComplete") == "False")
		{
			// The counter rises once per 30 rendered frames, so at 30 fps the shown time drops
			// about one per second.
			if (Time.frameCount % 30 == 0)
			{

				counter = counter + 1;

			}

			
		}
		




		timer = timer1 - counter;
		
		if(timer <= 1)
		{
			CanControlScript.GameOver = true;
		}

		// The first stop wins while time is at 3 or more, which is why the second stop sets time
		// back to 0. Otherwise this branch would hide the second stage's result.
		if(time >= 3f)	
		{
			GlowPoint1.SetActive(false);
			GlowPoint2.SetActive(true);

			ArrowDirection1.SetActive (false);
			ArrowDirection2.SetActive (true);

			Benches1.SetActive(true);

		}

		else if(time1 >= 3f)
		{
			GlowPoint2.SetActive(false);

			Benches2.SetActive(true);

			// Update keeps calling this while time1 stays at 3 or more, so the first call lands
			// two seconds after the second stop completes.
			Invoke("LevelComplete",2f);

		}



		// Stores this scene's number in LevelCleared on every Update. Level16 has no branch here.
		if (Application.loadedLevelName == "Level2")
		{
			PlayerPrefs.SetInt ("LevelCleared", 2);

		}
		
		else if(Application.loadedLevelName == "Level4")
		{
			PlayerPrefs.SetInt("LevelCleared", 4);
		}
		
		else if(Application.loadedLevelName == "Level6")
		{
			PlayerPrefs.SetInt("LevelCleared", 6);
		}
		
		else if(Application.loadedLevelName == "Level8")
		{
			PlayerPrefs.SetInt("LevelCleared", 8);
		}
		
		else if(Application.loadedLevelName == "Level10")
		{
			PlayerPrefs.SetInt("LevelCleared", 10);
		}
		
		else if(Application.loadedLevelName == "Level12")
		{
			PlayerPrefs.SetInt("LevelCleared",12);
		}
		
		else if(Application.loadedLevelName == "Level14")
		{
			PlayerPrefs.SetInt("LevelCleared",14);
		}
		

	}


	/// <summary>
	/// Runs each physics step while inside a trigger, so the timers grow by frame deltas; the sound
	/// plays on the first step of each stop.
	/// </summary>
	void OnTriggerStay(Collider other)
	{

		if (other.gameObject.tag == "Majic")
		{
			if (time == 0f) audio.PlayOneShot (GlowPickSound, 1.0f);
			GetComponent<CanControlScript>().Breakfunction();
			time = Time.deltaTime + time;
			// While the vehicle waits at the first stop, the camera tilts about its x axis at 5
			// degrees per second.
			MainCamera.transform.Rotate (5.0f * Time.deltaTime,0,0);
			
		}

		
		else if (other.gameObject.tag == "Majic1")
		{
			if (time1 == 0f) audio.PlayOneShot (GlowPickSound, 1.0f);
			// Clearing time here lets the else-if in Update reach the second stop's branch.
			time = 0f;
			time1 = Time.deltaTime + time1;
			GetComponent<CanControlScript>().Breakfunction();
		}
	}


	void LevelComplete()
	{
		// Writing True stops the counter in Update and hides the timer label.
		PlayerPrefs.SetString ("LevelComplete", "True");
	}

	void OnGUI()
	{

		GUI.skin = stripskin;
		
		
		// The label is shown only while play is running. In Level2, after 60 ticks, it reads 180.
		if(!CanControlScript.GameOver && PlayerPrefs.GetString("Pause_Pressed") == "False" && PlayerPrefs.GetString("LevelComplete") == "False")
		{
			GUI.Label (new Rect (Screen.width * 0.76f, Screen.height * 0.015f, Screen.width * 0.1f, Screen.height * 0.1f), "" + timer, stripskin.customStyles[21]);
			
		}


	}

	
}

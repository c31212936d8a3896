/*
 * Draws the main menu and its three overlay screens: settings, help and exit confirmation. Three
 * public flags pick the screen. The main buttons are drawn only while all three are false, and
 * each overlay button sets or clears its own flag. Settings toggles the Sound and Music
 * preferences between 1 and 0, which are read elsewhere.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUISkin skin;
	public Texture BG;
	public Texture ExitBG;
	public Texture HelpScreenT;
	public Texture SettingsBG;


	/// <summary>
	/// Each flag is set only from the main screen and cleared only inside its own overlay, so at
	/// most one is true at a time.
	/// </summary>
	public bool exit = false;
	public bool helpScreen = false;
	public bool Settings = false;


	void Start () {
	}
	

	void Update () {
	
	}



	void OnGUI()
	{

		GUI.skin = skin;



		if(!exit && !helpScreen && !Settings)
		{

			// Five equal buttons sit in a row, spaced 0.17 of the screen width apart from 0.1 to
			// 0.78.
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),BG);


			if(GUI.Button(new Rect(Screen.width * 0.1f,Screen.height * 0.35f,Screen.width * 0.15f,Screen.height * 0.26f),string.Empty,skin.customStyles[0]))
			{
				// Play loads scene index 1.
				Application.LoadLevel(1);

			}

			if(GUI.Button(new Rect(Screen.width * 0.27f,Screen.height * 0.35f,Screen.width * 0.15f,Screen.height * 0.26f),string.Empty,skin.customStyles[1]))
			{
				Settings = true;
			}

			if(GUI.Button(new Rect(Screen.width * 0.44f,Screen.height * 0.35f,Screen.width * 0.15f,Screen.height * 0.26f),string.Empty,skin.customStyles[2]))
			{
				// Opens a share link for the app's store page in the external browser.
				Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.exampledev.passenger.bus.simulator");
			}

			if(GUI.Button(new Rect(Screen.width * 0.61f,Screen.height * 0.35f,Screen.width * 0.15f,Screen.height * 0.26f),string.Empty,skin.customStyles[3]))
			{
				// Opens the publisher's store page.
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
			}
	
			if(GUI.Button(new Rect(Screen.width * 0.78f,Screen.height * 0.35f,Screen.width * 0.15f,Screen.height * 0.26f),string.Empty,skin.customStyles[4]))
			{
				helpScreen = true;
			}

			if(GUI.Button(new Rect( Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty,skin.customStyles[5]))
			{
				exit = true;
			}
		}

		if(Settings)
		{

				GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),SettingsBG);

				// An unset key reads as 0, so Sound and Music start in the off style until the
				// player toggles them.
				if(PlayerPrefs.GetInt("Sound") == 1)
				{

					// Style 19 is drawn while the option is on, and a click turns it off. The
					// matching style 18 button below turns it back on.
					if(GUI.Button(new Rect( Screen.width * 0.68f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty,skin.customStyles[19]))
					{
						PlayerPrefs.SetInt("Sound",0);

					}
				}	

				if(PlayerPrefs.GetInt("Music") == 1)
				{
			
					if(GUI.Button(new Rect( Screen.width * 0.68f, Screen.height * 0.415f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty,skin.customStyles[19]))
					{
						PlayerPrefs.SetInt("Music",0);
					}
				}

				if(PlayerPrefs.GetInt("Sound") == 0)
				{
					
					if(GUI.Button(new Rect( Screen.width * 0.68f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty,skin.customStyles[18]))
					{
						PlayerPrefs.SetInt("Sound",1);
						
					}
				}	
				
				if(PlayerPrefs.GetInt("Music") == 0)
				{
					
					if(GUI.Button(new Rect( Screen.width * 0.68f, Screen.height * 0.415f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty,skin.customStyles[18]))
					{
						PlayerPrefs.SetInt("Music",1);
					}
				}

				

			    if(GUI.Button(new Rect( Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty,skin.customStyles[6]))
				{
					Settings = false;
				}
		}



		if(helpScreen)
		{
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),HelpScreenT);

			// The help screen has no close button. It closes on the Escape key, which Unity also
			// reports for the Android back button.
			if(Input.GetKey(KeyCode.Escape))
			{
					helpScreen = false;
			}
		}
	
		if(exit)
		{
		
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),ExitBG);
		
		    if(GUI.Button(new Rect( Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty,skin.customStyles[6]))
		    {
			exit = false;
		    }
		
			// Left button quits the application, and the right one, like the back button, only
			// closes the dialog.
			if(GUI.Button(new Rect( Screen.width * 0.27f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.3f),string.Empty, skin.customStyles[7]))
		    {
		    	Application.Quit();
		    }

		    if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.35f,Screen.width * 0.2f, Screen.height * 0.3f),string.Empty, skin.customStyles[8]))
		    {
			exit = false;
		    }
	    }

	}
	


}

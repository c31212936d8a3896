/*
 * Draws a paged level picker with four pages, one per playable scene. Update unlocks pages 2 to 4
 * from the L1Completed, L2Completed and L3Completed preferences. OnGUI paints the background, then
 * the current page. A locked page shows a preview under a lock overlay, and an unlocked page shows
 * a full-size button that loads that level. Arrow buttons move between pages, and a back button
 * returns to scene 0.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	
	/// <summary>
	/// Page shown now, kept between 1 and 4 by the arrow buttons; page N loads scene N + 1.
	/// </summary>
	public int Levels=1;

	public Texture BG;
	public GUISkin skin;

	public Texture L1;
	public Texture L2;
	public Texture L3;
	public Texture L4;

	public Texture L1T;
	public Texture L2T;
	public Texture L3T;
	public Texture L4T;

	public Texture Locked;
	public Texture UnLocked;

	public Texture LockScreen;



	/// <summary>
	/// Never assigned, so it stays false and page 1 is always open.
	/// </summary>
	private bool L1Locked;
	private bool L2Locked = true;
	private bool L3Locked = true;
	private bool L4Locked = true;


	void Start () {
	}
	

	void Update () {


		// Checked every frame, so finishing a level unlocks the next page without reloading this
		// scene. No branch sets a flag back to true.
		if(PlayerPrefs.GetInt("L1Completed")== 1)
		{
			L2Locked = false;
		}

		if(PlayerPrefs.GetInt("L2Completed")== 1)
		{
			L3Locked = false;
		}

		if(PlayerPrefs.GetInt("L3Completed")== 1)
		{
			L4Locked = false;
		}

	
	}



	void OnGUI()
	{
		GUI.skin = skin;

				// Drawn first so that every later texture and button sits on top of the
				// full-screen background.
				GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),BG);

		if (Levels == 1)
		{
						// Page title strip; each page uses its own title texture (L1T to L4T).
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L1T);
		
				

				if (L1Locked == true)
				{
	
				// The locked badge sits at 0.62 of the width, while the unlocked badge sits at
				// 0.6.
				GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), Locked);
				GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L1);
				// Drawn over the preview with the same rect, so the lock overlay covers it
				// exactly.
				GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
				}

				else 
				{
				GUI.DrawTexture (new Rect (Screen.width * 0.6f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), UnLocked);

						// The button has no text, and its look comes entirely from the custom
						// style. Pages 1 to 4 use styles 14 to 17.
						if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles[14]))
						{
								StartCoroutine (Load ());
								// Page 1 maps to scene index 2, and the later pages follow as 3, 4
								// and 5.
								Application.LoadLevel (2);

						}


				}

		}

		else if (Levels == 2)
		{
				
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L2T);

						if (L2Locked == true)
					{

						GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), Locked);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L2);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
					}
					else 
					{
						GUI.DrawTexture (new Rect (Screen.width * 0.6f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), UnLocked);

						if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles[15]))
						{
							StartCoroutine (Load ());
							Application.LoadLevel (3);
						}

					}
		}

		else if (Levels == 3)
		{
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L3T);

						if (L3Locked == true)
					{
				
						GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), Locked);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L3);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
					}
					else 
						{
							GUI.DrawTexture (new Rect (Screen.width * 0.6f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), UnLocked);

							if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles[16]))
								{
									StartCoroutine (Load ());
									Application.LoadLevel (4);
								}

						}
		}

		else if (Levels == 4)
		{
					
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f),L4T);

						if (L4Locked == true)
						{
						GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), Locked);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L4);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
						}

						else 
						{
							GUI.DrawTexture (new Rect (Screen.width * 0.6f, Screen.height * 0.64f, Screen.width * 0.1f, Screen.height * 0.04f), UnLocked);

							if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles[17]))
								{
				
									StartCoroutine (Load ());
									Application.LoadLevel (5);
								}

						}
		}
			
		
		if(GUI.Button(new Rect(Screen.width * 0.12f,Screen.height * 0.40f,Screen.width * 0.08f,Screen.height * 0.12f),string.Empty,skin.customStyles[12]))
		{

			// Example: on page 1 this gives 0, which the clamp below raises back to 1.
			Levels --;

			if(Levels <= 1)
			{
				Levels = 1;
			}
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.80f,Screen.height * 0.40f,Screen.width * 0.08f,Screen.height * 0.12f),string.Empty,skin.customStyles[13]))
		{
			Levels ++;

			// Clamps at the last page. Pressing right on page 4 gives 5, which becomes 4 again.
			if(Levels >= 4)
			{
				Levels = 4;
			}
		}


	    // Same rect and style 6 as the back buttons in the main menu.
	    if(GUI.Button(new Rect( Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty,skin.customStyles[6]))
		{
			
			Application.LoadLevel(0);
		}
	
	}


/// <summary>
/// Shows the small Android-style activity indicator through Handheld, then loads scene 1. With a
/// zero-second wait, the load follows on the next resumption of the coroutine.
/// </summary>
IEnumerator Load()
{

Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
Handheld.StartActivityIndicator();
yield return new WaitForSeconds(0f);
Application.LoadLevel(1);

}


}

using UnityEngine;

/// <summary>
/// The horn: the horn buttons raise sirenbool and clear it 2.42 s later; each time it turns true
/// this object's AudioSource plays the siren clip.
/// </summary>
public class SirenScript : MonoBehaviour {

	public static bool sirenbool;
	public AudioClip siren;

	bool sounding;

	void Update () {

		if(sirenbool && !sounding)
		{
			audio.PlayOneShot(siren);
		}

		sounding = sirenbool;
	}
}

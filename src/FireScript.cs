using UnityEngine;

/// <summary>
/// Holds the paused flag that the game over and level complete screens raise and Resume clears.
/// </summary>
public class FireScript : MonoBehaviour {

	public static bool paused;
}

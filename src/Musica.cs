using UnityEngine;

/// <summary>
/// The menu's background music. MenuController instantiates it only while no object named
/// "Musica" exists, so the copy takes that name and is kept across scene loads.
/// </summary>
public class Musica : MonoBehaviour {

	void Awake () {
		name = "Musica";
		DontDestroyOnLoad (gameObject);
	}
}

using UnityEngine;

/// <summary>
/// The click sound of the menu buttons, on the "ButtonSounds" object.
/// </summary>
public class ButtonSounds : MonoBehaviour {

	public void ClickSounds () {
		GetComponent<AudioSource> ().Play ();
	}//ClickSounds()
}//Class

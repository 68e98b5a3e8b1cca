/*
 * Loads build scene 1 three seconds after this object starts.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour {

	void Start () {
		Invoke ("loadMainMenu", 3f);
	
	}//Start()
	
	void loadMainMenu () {
	
		Application.LoadLevel (1);
	}//loadMainMenu()
}//Class

using UnityEngine;

/// <summary>
/// Loads build index 1 after 3 seconds.
/// </summary>
public class AAA : MonoBehaviour {

	void Start () {
		Invoke ("Up", 3f);
	
	}//Start()
	
	void Up () {
	
		Application.LoadLevel (1);
	}//Up()
}//Class

using UnityEngine;

public class SnowFallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the particles on the "snow" sorting layer so they draw in that layer's order.
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "snow";
	}//Start()
	
	// Update is called once per frame
	void Update () {
	
	}//Update()

}//Class

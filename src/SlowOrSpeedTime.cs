/*
 * Sets the global time scale when an object tagged "player" touches this trigger or collider: 0.3
 * for slow motion if slowTime is set, otherwise normal speed. The change lasts until something
 * else sets the scale.
 */
using UnityEngine;

public class SlowOrSpeedTime : MonoBehaviour {
	
	public bool slowTime; 
	
	void Start () {
	
	}//Start()
	
	void Update () {
	
	}//Update()

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "player") {
				slowOrSpeedTime ();
		}//if()
	
	}//OnTriggerEnter()

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "player") {
						slowOrSpeedTime ();
				}//if()
	}//OnCollisionEnter2D()
	
	void slowOrSpeedTime(){
		if (slowTime) {
			Time.timeScale = 0.3f;
		}//if()
		else {
			Time.timeScale = 1f;
		}//else
	}//slowOrSpeedTime()

}//Class

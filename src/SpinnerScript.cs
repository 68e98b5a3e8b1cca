/*
 * Rotates the attached Rigidbody2D clockwise at 600 degrees per second, through physics, on each
 * fixed step.
 */
using UnityEngine;

public class SpinnerScript : MonoBehaviour {

	private float speed = -600; // 回転速度

	void Start () {
	
	}//Start

	void Update () {
	
	}//Update
	
	void FixedUpdate () {
		GetComponent<Rigidbody2D>().MoveRotation(GetComponent<Rigidbody2D>().rotation + speed * Time.deltaTime);
	}
}//

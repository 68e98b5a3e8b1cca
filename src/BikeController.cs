using UnityEngine;

/// <summary>
/// Drives the "bikebody" bike from the control buttons. Each do method holds its action until the
/// matching stop, and FixedUpdate applies the held ones to the bike's Rigidbody2D. A "ground"
/// collision is a crash and a "finish" trigger ends the level.
/// </summary>
public class BikeController : MonoBehaviour {

	public float accelerateForce = 500;
	public float reverseForce = 300;
	public float brakeForce = 5;
	public float leanTorque = 300;

	private bool accelerate;
	private bool brake;
	private bool reverse;
	private bool leanBack;
	private bool leanForward;

	void FixedUpdate () {
		Rigidbody2D body = GetComponent<Rigidbody2D> ();
		if (accelerate) {
			body.AddForce (new Vector2 (accelerateForce, 0));
		}//if
		if (reverse) {
			body.AddForce (new Vector2 (-reverseForce, 0));
		}//if
		if (brake) {
			body.AddForce (body.velocity * -brakeForce);
		}//if
		// Leaning back turns the bike counter-clockwise, leaning forward clockwise.
		if (leanBack) {
			body.AddTorque (leanTorque);
		}//if
		if (leanForward) {
			body.AddTorque (-leanTorque);
		}//if
	}//FixedUpdate()

	/// <summary>
	/// The first accelerate starts the level's timer; startTimer ignores the later ones.
	/// </summary>
	public void doAccelerate () {
		accelerate = true;
		SceneConrtoller.instance.startTimer ();
	}//doAccelerate()

	public void stopAccelerate () {
		accelerate = false;
	}//stopAccelerate()

	public void doBrake () {
		brake = true;
	}//doBrake()

	public void stopBrake () {
		brake = false;
	}//stopBrake()

	public void doReverse () {
		reverse = true;
	}//doReverse()

	public void stopReverse () {
		reverse = false;
	}//stopReverse()

	public void doLeanBack () {
		leanBack = true;
	}//doLeanBack()

	public void stopLeanBack () {
		leanBack = false;
	}//stopLeanBack()

	public void doLeanForward () {
		leanForward = true;
	}//doLeanForward()

	public void stopLeanForward () {
		leanForward = false;
	}//stopLeanForward()

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "ground") {
			SceneConrtoller.instance.showGameOver (true);
			SceneConrtoller.instance.gameObject.SendMessage ("LoseControll");
		}//if
	}//OnCollisionEnter2D()

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "finish") {
			SceneConrtoller.instance.showGameOver (false);
			SceneConrtoller.instance.gameObject.SendMessage ("WinController");
		}//if
	}//OnTriggerEnter2D()
}//Class

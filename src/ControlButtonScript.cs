/*
 * Turns presses on an on-screen control button into bike commands. Pointer down calls the matching
 * start method on the BikeController of the object tagged "bikebody", and pointer up calls the
 * matching stop method, so an action lasts as long as the button is held. The bike is looked up
 * again on every event rather than cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControlButtonScript : UIBehaviour,IPointerDownHandler,IPointerUpHandler, IPointerExitHandler {

	public enum myAction {leanBack, LeanForward, Brake, Accelerate, Reverse};

	/// <summary>
	/// Chosen per button in the inspector; it picks both the start and the stop call.
	/// </summary>
	public myAction action;

	public void OnPointerDown(PointerEventData eventData)
	{
			switch (action) {
			case myAction.leanBack:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doLeanBack ();
					break;
			case myAction.LeanForward:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doLeanForward ();
					break;
			case myAction.Brake:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doBrake ();
					break;
			case myAction.Accelerate:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doAccelerate ();
					break;
			case myAction.Reverse:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doReverse ();
					break;
			}//switch	
	}//OnPointerDown
	
	public void OnPointerUp(PointerEventData eventData){
			switch (action) {
			case myAction.leanBack:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopLeanBack ();
					break;
			case myAction.LeanForward:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopLeanForward ();
					break;
			case myAction.Brake:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopBrake ();
					break;
			case myAction.Accelerate:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopAccelerate ();
					break;
			case myAction.Reverse:
					GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopReverse ();
					break;
		}//switch	
	}//OnPointerUp

	/// <summary>
	/// Leaving the button while it is held does nothing, so the action stops only when the pointer
	/// is released.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData){}
}//class

// Stands in for the Unity engine's UI and event system: components that hold their state and
// draw nothing. The host delivers pointer events.
namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
	}//Text

	public class Image : Component {
	}//Image

	public class Button : Component {

		public bool interactable = true;
	}//Button

	public class Toggle : Component {

		public bool isOn = true;
	}//Toggle
}//UnityEngine.UI

namespace UnityEngine.EventSystems {

	public class UIBehaviour : MonoBehaviour {
	}//UIBehaviour

	public class PointerEventData {
	}//PointerEventData

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}//IPointerDownHandler

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}//IPointerUpHandler

	public interface IPointerExitHandler {
		void OnPointerExit (PointerEventData eventData);
	}//IPointerExitHandler
}//UnityEngine.EventSystems

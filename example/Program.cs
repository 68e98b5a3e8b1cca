// The example host: it does the engine's part for the game's scripts. It builds the scenes, loads
// scene 0, runs frames, and carries out a player's typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Scene 0 is loaded and started, then one frame runs before the first command. A command that
	/// throws is printed as an error line and the loop goes on; the loop stops at the end of input
	/// or once the game quits.
	/// </summary>
	public static void Main () {
		Scenes.Register ();
		Host.Load (0);
		Host.Frame ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				Console.WriteLine (Do (line));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}//catch
		}
	}//Main()

	/// <summary>
	/// Lazy: the filter applies each time the result is enumerated, so it sees the objects of
	/// whatever scene is loaded at that moment.
	/// </summary>
	static IEnumerable<GameObject> Active () {
		return Host.objects.Where (o => o.activeInHierarchy);
	}//Active()

	/// <summary>
	/// Carries out one command, runs a frame after all but wait, and says what it did.
	/// </summary>
	public static string Do (string line) {
		// Repeated spaces are dropped; a blank line leaves no words, so words[0] throws and Main
		// prints that as an error.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "wait":
			// Returns before the frame below, since Run itself runs ceil(seconds / step) frames:
			// 0.5 s is 32.
			Host.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
			return "waited " + words[1] + " s in " + Application.loadedLevelName;
		case "click":
			string[] names = words[1].Split ('.');
			// The first component, across the active objects, whose simple type name equals the
			// part before the dot; First throws if there is none.
			Component target = Active ().SelectMany (o => o.components).First (c => c.GetType ().Name == names[0]);
			object[] args = null;
			if (words.Length > 2) {
				// A third word is tried as true or false first, else parsed as an int, and passed
				// as the single argument.
				args = new object[] { bool.TryParse (words[2], out bool on) ? on : int.Parse (words[2]) };
			}//if
			// Exceptions from the game's method come through unwrapped, so their own message is
			// printed.
			target.GetType ().GetMethod (names[1]).Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			break;
		case "toggle":
			Toggle toggle = GameObject.Find (words[1]).GetComponent<Toggle> ();
			// Only the state flips; no handler runs, so a matching click has to follow.
			toggle.isOn = !toggle.isOn;
			break;
		case "press":
		case "release":
			ControlButtonScript button = Active ().SelectMany (o => o.components).OfType<ControlButtonScript> ()
				.First (c => c.action.ToString () == words[1]);
			if (words[0] == "press") {
				button.OnPointerDown (new PointerEventData ());
			} else {
				button.OnPointerUp (new PointerEventData ());
			}//else
			break;
		case "touch":
			Host.Touch (GameObject.Find (words[1]), GameObject.Find (words[2]));
			break;
		case "show":
			Show ();
			break;
		default:
			return "unknown command: " + line;
		}//switch
		// A load requested by the command takes effect at the end of this frame.
		Host.Frame ();
		return "did " + line;
	}//Do()

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale
			+ ", volume " + AudioListener.volume);
		foreach (GameObject o in Active ()) {
			string line = "  " + o.name;
			foreach (Component component in o.components) {
				switch (component) {
				case Text text:
					line += " text \"" + text.text + "\"";
					break;
				case Button button:
					line += " interactable " + button.interactable;
					break;
				case Toggle toggle:
					line += " isOn " + toggle.isOn;
					break;
				case Rigidbody2D body:
					line += " velocity " + body.velocity + " rotation " + body.rotation;
					break;
				case Renderer renderer:
					line += " layer " + renderer.sortingLayerName;
					break;
				}//switch
			}
			Console.WriteLine (line);
		}
		// Listed in key order, since the store is a SortedDictionary.
		Console.WriteLine ("PlayerPrefs: " + string.Join (", ", PlayerPrefs.stored.Select (p => p.Key + "=" + p.Value)));
	}//Show()
}//Program

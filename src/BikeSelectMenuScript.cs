/*
 * Shows the bike-choice screen. At start it reads the saved total score and hides the lock and
 * price overlays of each bike whose threshold is met. It then restores the saved choice from
 * PlayerPrefs "selectedBike" by lighting one highlight object and sliding the selection panel. The
 * select methods, wired to buttons, write the new choice back to the same key and move the
 * highlight, but refuse any bike whose threshold the cached score has not reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelectMenuScript : MonoBehaviour {

	public ScoreKeeperScript scoreKeeper;

	public GameObject bike1Selected;
	public GameObject bike2Selected;
	public GameObject bike3Selected;
	public GameObject bike4Selected;
	public GameObject bike5Selected;
	
	public GameObject bike2lock;
	public GameObject bike3lock;
	public GameObject bike4lock;
	public GameObject bike5lock;
	
	public GameObject bike2points;
	public GameObject bike3points;
	public GameObject bike4points;
	public GameObject bike5points;
	
	/// <summary>
	/// Total-score thresholds for bikes 2 to 5; bike 1 has none. A score of 20000, for example,
	/// unlocks bikes 2 and 3 only.
	/// </summary>
	private int unlockBike2Points = 10000;
	private int unlockBike3Points = 15000;
	private int unlockBike4Points = 25000;
	private int unlockBike5Points = 35000;
	
	/// <summary>
	/// Read once in Start and not refreshed, so the select methods judge unlocks by the score the
	/// scene started with.
	/// </summary>
	private int totalScore;

	public RectTransform bikeSelectionPanel;

	void Start () {

		// GetInt returns 0 when the key has never been written, so a new player sees every bike
		// after the first locked.
		totalScore = PlayerPrefs.GetInt ("totalScore");
		Debug.Log (":"+totalScore);
		if (totalScore >= unlockBike2Points) {
						bike2points.SetActive (false);
						bike2lock.SetActive (false);
				}//if

		if (totalScore >= unlockBike3Points) {
						bike3points.SetActive (false);
						bike3lock.SetActive (false);
				}//if
		if (totalScore >= unlockBike4Points) {
						bike4points.SetActive (false);
						bike4lock.SetActive (false);
				}//if
		if (totalScore >= unlockBike5Points) {
						bike5points.SetActive (false);
						bike5lock.SetActive (false);
				}//if

		// With no saved choice the highlights are left as laid out in the scene, and bike 1 is
		// stored as the default.
		if (PlayerPrefs.HasKey ("selectedBike")) {
			

						// Only the x offset of the panel is changed; y and z keep their scene
						// values. Bike 1 leaves the panel where it is.
						Vector3 thepos = bikeSelectionPanel.transform.localPosition;
						int selectedBikeInt = PlayerPrefs.GetInt ("selectedBike");
						if (selectedBikeInt == 1) {
								bike1Selected.SetActive (true);
								bike2Selected.SetActive (false);
								bike3Selected.SetActive (false);
								bike4Selected.SetActive (false);
								bike5Selected.SetActive (false);
						}//if
						if (selectedBikeInt == 2) {
								bike1Selected.SetActive (false);
								bike2Selected.SetActive (true);
								bike3Selected.SetActive (false);
								bike4Selected.SetActive (false);
								bike5Selected.SetActive (false);
								// Panel x offset used when bike 2 was the saved choice; later
								// bikes move it further left.
								thepos.x = -100.2174f;
								bikeSelectionPanel.transform.localPosition = thepos;
						}//if
						if (selectedBikeInt == 3) {
								bike1Selected.SetActive (false);
								bike2Selected.SetActive (false);
								bike3Selected.SetActive (true);
								bike4Selected.SetActive (false);
								bike5Selected.SetActive (false);
								thepos.x = -234.5015f;
								bikeSelectionPanel.transform.localPosition = thepos;
						}//if
						if (selectedBikeInt == 4) {
								bike1Selected.SetActive (false);
								bike2Selected.SetActive (false);
								bike3Selected.SetActive (false);
								bike4Selected.SetActive (true);
								bike5Selected.SetActive (false);
								thepos.x = -338.5015f;
								bikeSelectionPanel.transform.localPosition = thepos;
						}//if
						if (selectedBikeInt == 5) {
								bike1Selected.SetActive (false);
								bike2Selected.SetActive (false);
								bike3Selected.SetActive (false);
								bike4Selected.SetActive (false);
								bike5Selected.SetActive (true);
								thepos.x = -476.5015f;
								bikeSelectionPanel.transform.localPosition = thepos;
						}//if
				} else {
						PlayerPrefs.SetInt ("selectedBike", 1);
				}//else
	}//Start

	void Update () {
	
	}//Update

	/// <summary>
	/// Bike 1 needs no score, so its selection is never refused.
	/// </summary>
	public void selectBike1(){
		PlayerPrefs.SetInt ("selectedBike", 1);
		bike1Selected.SetActive (true);
		bike2Selected.SetActive (false);
		bike3Selected.SetActive (false);
		bike4Selected.SetActive (false);
		bike5Selected.SetActive (false);
	}//bike 1()

	/// <summary>
	/// A click on a still-locked bike does nothing: neither the saved choice nor the highlight
	/// changes.
	/// </summary>
	public void selectBike2(){
		if (totalScore >= unlockBike2Points) {
						PlayerPrefs.SetInt ("selectedBike", 2);
						bike1Selected.SetActive (false);
						bike2Selected.SetActive (true);
						bike3Selected.SetActive (false);
						bike4Selected.SetActive (false);
						bike5Selected.SetActive (false);
				}//if
	}//bike2click

	public void selectBike3(){
		if (totalScore >= unlockBike3Points) {
						PlayerPrefs.SetInt ("selectedBike", 3);
						bike1Selected.SetActive (false);
						bike2Selected.SetActive (false);
						bike3Selected.SetActive (true);
						bike4Selected.SetActive (false);
						bike5Selected.SetActive (false);
				}//if
	}//bike3click

	public void selectBike4(){
		if (totalScore >= unlockBike4Points) {
						PlayerPrefs.SetInt ("selectedBike", 4);
						bike1Selected.SetActive (false);
						bike2Selected.SetActive (false);
						bike3Selected.SetActive (false);
						bike4Selected.SetActive (true);
						bike5Selected.SetActive (false);
				}//if
	}//bike4click

	public void selectBike5(){
		if (totalScore >= unlockBike5Points) {
						PlayerPrefs.SetInt ("selectedBike", 5);
						bike1Selected.SetActive (false);
						bike2Selected.SetActive (false);
						bike3Selected.SetActive (false);
						bike4Selected.SetActive (false);
						bike5Selected.SetActive (true);
				}//if
	}//bike5click
}//class

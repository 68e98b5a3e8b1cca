/*
 * Keeps scores in PlayerPrefs: a best score per level under "score" plus the scene name, and a
 * running "totalScore" that grows by each improvement. saveScore replaces a best only when the new
 * score is higher and adds just the difference to the total. On scene index 1, the attached Text
 * shows the total every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeperScript : MonoBehaviour {

	void Start () {
	
	}//Start
	
	void Update () {
		if (Application.loadedLevel == 1) {
						Text totalScoreText = GetComponent<Text> ();
						
						totalScoreText.text = PlayerPrefs.GetInt ("totalScore").ToString ();
				}//if
	}//Update

	public void saveScore(int newScore){
		string scoreKey = "score" + Application.loadedLevelName;
		int oldScore = 0;

		if (PlayerPrefs.HasKey (scoreKey)) {
			oldScore = PlayerPrefs.GetInt(scoreKey);

			if (oldScore < newScore) {
				PlayerPrefs.SetInt(scoreKey,newScore);
				// Example: an old best of 900 and a new score of 1100 raise the total by 200; a
				// worse or equal run changes nothing.
				updateTotalScore (newScore ,oldScore);
			}//if
			
		}//if
				else {
			PlayerPrefs.SetInt(scoreKey,newScore);
			updateTotalScore (newScore, 0);
						}//else
	}//saveScore()

	public int getScore(){
		string scoreKey = "score" + Application.loadedLevelName;

		if (PlayerPrefs.HasKey (scoreKey)) {
						return PlayerPrefs.GetInt (scoreKey);
				} else {
						return 0;
				}//else
	}//getScore()

	void updateTotalScore(int newScore, int oldScore){
		int totalScore = 0;

		if (PlayerPrefs.HasKey ("totalScore")){
						totalScore = PlayerPrefs.GetInt ("totalScore");
						totalScore = totalScore - oldScore;
						totalScore = totalScore + newScore;
						PlayerPrefs.SetInt ("totalScore", totalScore);
				} else {
						totalScore = totalScore - oldScore;
						totalScore = totalScore + newScore;
						PlayerPrefs.SetInt ("totalScore", totalScore);
				}//else
	}//updateTOtalScore()

	
	public int getTotalScore(){
		if (PlayerPrefs.HasKey ("totalScore")){
			return PlayerPrefs.GetInt ("totalScore");
						}//if
		else {
			return 0;
		}//else

	}

}//Class

/*
 * Runs the in-level HUD and end-of-level flow. A timer started by startTimer is redrawn every
 * physics step and turned into a time-based score. showGameOver then offers a revive, shows the
 * loss screen, or shows the win panel, saves the score through ScoreKeeperScript and raises the
 * "LevelDone" unlock value. Pause, replay, main menu and next-level actions manage Time.timeScale,
 * which persists across scene loads. Ads are requested through AdsManager.Instance while
 * "RemoveAd" is below 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneConrtoller : MonoBehaviour {

	public Text guiTimeText;
	public Image menuBackground;
	public Button youtube;
	public Button mainmenu;
	public Button replay;
	public Text pauseText;
	public Text gameoverText;
	public Image pauseBackground;
	public Toggle pauseResume;
	public Text finalScore;
	public Text score;
	public Text finalTime;
	public Text theTime;
	public Text bestScore;
	public Text theBestScore;
	public ScoreKeeperScript scoreKeeper;

	public Button next;

	private float startTime;
	private bool gamePaused;
	private bool gameOver = false;
	private int endScore;
	/// <summary>
	/// Score for a finish under 20 seconds; slower times subtract from it in steps of 100, down to
	/// this value minus 800.
	/// </summary>
	public int maximumScore = 1200;
	/// <summary>
	/// Build index of the last level; winning in that scene skips the win panel and the unlock.
	/// </summary>
	public int maximumLevels = 18;
	/// <summary>
	/// False until startTimer runs and again after stopTimer; while false, the clock display and
	/// score stop changing.
	/// </summary>
	private bool beginTimer = false;

	public GameObject pauseButton;
	public GameObject controllerButton;
	public GameObject timerButton;

	public AudioClip bgWin;
	public AudioClip bgLose;
	private bool onceBool;
	public GameObject winbg;
	public GameObject losebg;
	public static bool revive = false;
	public static bool revivevideo = false;

	public GameObject ReviveLevel;
	
	public static SceneConrtoller instance;
	
	void Start () {
		// Replaces any inspector values for these two fields with objects found by name, so the
		// scene must contain "control buttons" and "timer".
		instance = this;
		controllerButton = GameObject.Find ("control buttons");
		timerButton = GameObject.Find ("timer");

		if(PlayerPrefs.GetInt("RemoveAd")<2)
		{
				AdsManager.Instance.showBanner();
		}
	}//Start()

	/// <summary>
	/// Undoes the game-over state after a paid or video revive. startTime is not reset, so the time
	/// spent on the revive panel counts toward the clock and the score.
	/// </summary>
	public void LevelRevivedDone()
	{
			gameOver = false;
			ReviveLevel.SetActive (false);
				pauseButton.SetActive(true);
				controllerButton.SetActive(true);
				timerButton.SetActive(true);
	}
	
	void FixedUpdate(){
		updateGUITime ();
	}//FixedUpdate()
	
	void updateGUITime(){
		// The clock stays frozen until startTimer runs and stops once the game is over (a revive
		// starts it again), so endScore keeps its last value.
		if (gameOver || !beginTimer) {
				return;
		}//if(gameOver)
		// Time.time is scaled, so it stops during a pause (timeScale 0) and paused time is not
		// counted. Example: 75.43 s gives minutes 1, seconds 15 and fraction 43, shown as
		// "01:15:43".
		float guiTime = Time.time - startTime;
		int minutes = (int)guiTime/60;
		int seconds = (int)guiTime%60;
		int fraction = (int)(guiTime * 100) % 100;

		guiTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);

		calculateScore (minutes, seconds);

		
	}//updateGUITime()
	
	public void pauseResumeGame(){
		playClickSound ();
		Debug.Log ("paused");
		// One method serves both pause and resume; the toggled flag decides which.
		gamePaused = !gamePaused;
		
		if (gamePaused) {
						if(PlayerPrefs.GetInt("RemoveAd")<2)
						{
							AdsManager.Instance.showUnityAdmob();
						}
						showHidePausedMenu ();
						// A zero time scale also halts FixedUpdate, so the clock stays frozen
						// while paused.
						Time.timeScale = 0f;
						pauseButton.SetActive(false);
						controllerButton.SetActive(false);
						timerButton.SetActive(false);
		} else {
						Time.timeScale = 1f;
						showHidePausedMenu ();
						pauseButton.SetActive(true);
						controllerButton.SetActive(true);
						timerButton.SetActive(true);
		}//else
		
	}//pauseResumeGame()

	void showHidePausedMenu(){
		playClickSound ();
		if (gamePaused) {
			pauseBackground.gameObject.SetActive(true);
			replay.gameObject.SetActive(true);
			mainmenu.gameObject.SetActive(true);
			pauseText.gameObject.SetActive(true);
		}//if()
		else {
			pauseBackground.gameObject.SetActive(false);
			replay.gameObject.SetActive(false);
			mainmenu.gameObject.SetActive(false);
			pauseText.gameObject.SetActive(false);

		}//else

	}//showPaused

	public void repeat(){
		// The time scale is global and survives the scene load, so it is reset first or the
		// reloaded level would start frozen.
		Time.timeScale = 1f;
		playClickSound ();
		Application.LoadLevel (Application.loadedLevelName);
	}//repeat()
	
	public void goToMainMenu(){
		Time.timeScale = 1f;
		Application.LoadLevel ("mainmenu");
	}//goToMainMenu()

	void playClickSound(){
		GetComponent<AudioSource> ().Play ();
	}//playClicksound

	/// <summary>
	/// fallen is true for a crash and false for a finish. A crash shows the revive panel once per
	/// LevelRevive.Revivable grant and otherwise the loss screen; a finish shows the win panel and
	/// saves the score.
	/// </summary>
	public void showGameOver(bool fallen){
		gameOver = true;
		controllerButton.SetActive(false);
		if (fallen)
		{
						if(LevelRevive.Revivable)
						{
									LevelRevive.Revivable =false;
									ReviveLevel.SetActive(true);
									pauseButton.SetActive(false);
						}else{
									GameOver ();
						}	
		}//if
		theTime.text = guiTimeText.text;
		if (!fallen) {
			if (Application.loadedLevel!=maximumLevels)
			{
				if(PlayerPrefs.GetInt("RemoveAd")<2)
				{
					AdsManager.Instance.showUnityAdmob();
				}
				menuBackground.gameObject.SetActive(true);
				next.gameObject.SetActive(true);
				winbg.gameObject.SetActive(true);
				losebg.gameObject.SetActive(false);
				pauseButton.SetActive(false);
				LevelRevive.Revivable =false;
				replay.gameObject.SetActive(true);
				mainmenu.gameObject.SetActive(true);
				finalScore.gameObject.SetActive(true);
				finalTime.gameObject.SetActive(true);
				bestScore.gameObject.SetActive(true);
				// Unlocks the next level in level select: "LevelDone" rises to this level's number
				// and is never lowered.
				if (Application.loadedLevel - 1 > PlayerPrefs.GetInt ("LevelDone")) {
					PlayerPrefs.SetInt ("LevelDone", Application.loadedLevel - 1);
				}//if
			}
			// The score is saved even in the last level, where the win panel was skipped.
			score.text=string.Empty+ endScore;
			scoreKeeper.saveScore(endScore);
		}//if

		theBestScore.text = string.Empty + scoreKeeper.getScore ();

	}//showGameOver()
	
	/// <summary>
	/// Shows the loss screen; nothing is saved here, so a crash never changes the best or total
	/// score.
	/// </summary>
	public void GameOver()
	{
		if(PlayerPrefs.GetInt("RemoveAd")<2)
		{
			AdsManager.Instance.ShowInterstitail();
		}
			gameOver = true;
			controllerButton.SetActive(false);
			pauseButton.gameObject.SetActive(false);
			menuBackground.gameObject.SetActive(true);
			replay.gameObject.SetActive(true);
			mainmenu.gameObject.SetActive(true);
			youtube.gameObject.SetActive(true);
			gameoverText.gameObject.SetActive(true);
			finalScore.gameObject.SetActive(true);
			finalTime.gameObject.SetActive(true);
			bestScore.gameObject.SetActive(true);
			pauseButton.SetActive(false);
			theTime.text = guiTimeText.text;
			theBestScore.text = string.Empty + scoreKeeper.getScore ();
	}//GameOver()

	void WinController(){
		GetComponent<AudioSource> ().clip = bgWin;
		GetComponent<AudioSource>().Play();
	}//WinController

	void LoseControll(){
		if (!onceBool) {
						onceBool = true;
						Debug.Log ("dddddddddddddddddddddd");
						GetComponent<AudioSource> ().clip = bgLose;
						GetComponent<AudioSource> ().Play ();
				}
	}//LoseControll

	/// <summary>
	/// Thresholds are tested in rising order and each later match overwrites endScore, so the last
	/// one passed wins. Example with maximumScore 1200: 75 seconds passes 20, 40, 50, 60 and 70,
	/// giving 700.
	/// </summary>
	void calculateScore (int minutes , int seconds){
		int  totalSeconds = minutes * 60 + seconds;
		
		if (totalSeconds < 20) {
			endScore = maximumScore;
		}//if()
		
		if (totalSeconds > 20) {
			endScore = maximumScore - 100;
		}//if()
		
		if (totalSeconds > 40) {
			endScore = maximumScore - 200;
		}//if()
		
		if (totalSeconds > 50) {
			endScore = maximumScore - 300;
		}//if()
		
		if (totalSeconds > 60) {
			endScore = maximumScore - 400;
		}//if()
		
		if (totalSeconds > 70) {
			endScore = maximumScore - 500;
		}//if()
		
		if (totalSeconds > 90) {
			endScore = maximumScore - 600;
		}//if()
		
		if (totalSeconds > 100) {
			endScore = maximumScore - 700;
		}//if()
		
		if (totalSeconds > 110) {
			endScore = maximumScore - 800;
		}//if()
	}//calculateScore()

	public void startTimer(){
		// Repeated calls while running keep the first start time; after stopTimer, a new call
		// restarts the clock from zero.
		if (beginTimer) {
			return;
		}//if()
		beginTimer = true;
		startTime = Time.time;
	}//startTimer()

	public void stopTimer(){
		beginTimer = false;
	}//stopTimer()

	public void nextLevel(){
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel + 1);
			if(PlayerPrefs.GetInt("RemoveAd")<2)
			{
					AdsManager.Instance.ShowInterstitail();
			}
	}//nextLevel()

	public void ReviveVideo()
	{
		revivevideo = true;
		AdsManager.Instance.ShowRewardBasedVideo ();
	}

	public void ReviveCash()
	{
		// Costs 500 from the saved total; with less, nothing happens. Lowering the total can
		// relock bikes the next time the bike menu opens.
		int totalscore = PlayerPrefs.GetInt("totalScore");
		
		if(totalscore>=500)
		{

			PlayerPrefs.SetInt("totalScore",totalscore - 500); 
			revive = true;
			LevelRevivedDone();
		}
	}
}//class

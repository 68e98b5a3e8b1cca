/*
 * Plays the game through the same commands a player types, using Program.Do, and checks what the
 * scenes show, what PlayerPrefs stores and which lines reach the console. The constructor runs
 * before each test and resets the static engine state the tests touch, so every test starts as a
 * first run with nothing stored. Tests pick a scene by build index with Host.Load and seed
 * PlayerPrefs before loading wherever a stored value matters. Each command except wait runs one
 * frame, so any scene load it asks for has happened by the time Play returns.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The jobs of the game, played with the player's commands in the example host's scenes, from a
/// first start with nothing stored.
/// </summary>
public class GameTests {

	/// <summary>
	/// Collects all console output of one test, including the stubs' lines such as Ad: and Play;
	/// Do's own replies are not written here.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		PlayerPrefs.stored.Clear ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Host.quit = false;
		// Sends Debug.Log and the stubs' output into log, which Count reads.
		Console.SetOut (log);
		Scenes.Register ();
	}//GameTests()

	static void Play (params string[] commands) {
		foreach (string command in commands) {
			Program.Do (command);
		}
	}//Play()

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}//Find()

	/// <summary>
	/// Find sees only objects active in the hierarchy, so an object under a hidden parent counts as
	/// not shown.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}//Shown()

	static string TextOf (string name) {
		return Find (name).GetComponent<Text> ().text;
	}//TextOf()

	int Count (string logged) {
		// Escaped so the text is matched literally; counts the occurrences in everything logged
		// since the test began.
		return Regex.Matches (log.ToString (), Regex.Escape (logged)).Count;
	}//Count()

	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds () {
		Host.Load (0);
		// 2.9 s runs ceil(2.9 × 64) = 186 frames, about 2.906 s, and the splash is still loaded;
		// the next 0.2 s adds 13 frames, reaching about 3.109 s, by which point the menu has
		// loaded.
		Host.Run (2.9f);
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (0.2f);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}//SplashLoadsTheMainMenuAfterThreeSeconds()

	[Fact]
	public void SoundSettingIsStoredAndRestored () {
		Host.Load (1);
		// With nothing stored, the first menu load stores sound on.
		Assert.Equal (1, PlayerPrefs.GetInt ("soundOnOff"));
		Assert.True (Find ("soundOnOff").GetComponent<Toggle> ().isOn);
		// The toggle flips first, then the click lets the menu's handler read it.
		Play ("toggle soundOnOff", "click MainMenuScript.soundOnOffAction");
		Assert.Equal (0, PlayerPrefs.GetInt ("soundOnOff"));
		Assert.Equal (0f, AudioListener.volume);
		// Set back by hand, so the next load must restore the silence from the stored 0.
		AudioListener.volume = 1;
		Host.Load (1);
		Assert.False (Find ("soundOnOff").GetComponent<Toggle> ().isOn);
		Assert.Equal (0f, AudioListener.volume);
		Play ("toggle soundOnOff", "click MainMenuScript.soundOnOffAction");
		Assert.Equal (1, PlayerPrefs.GetInt ("soundOnOff"));
		Assert.Equal (1f, AudioListener.volume);
	}//SoundSettingIsStoredAndRestored()

	[Fact]
	public void MenuButtonsSwitchPanelsWithAClick () {
		Host.Load (1);
		Play ("click MainMenuScript.playAction");
		Assert.True (Shown ("chapterSelect"));
		Assert.False (Shown ("title"));
		// The 2 reaches the method as an int and picks chapter 2's panel.
		Play ("click MainMenuScript.chapterSelectAction 2");
		Assert.True (Shown ("levelSelectChapter2"));
		Assert.False (Shown ("chapterSelect"));
		Play ("click MainMenuScript.goToMainMenu");
		Assert.True (Shown ("title") && Shown ("play"));
		Assert.False (Shown ("levelSelectChapter2"));
		Play ("click MainMenuScript.bikeSelectAction");
		Assert.True (Shown ("bikeSelectMenu") && Shown ("totalPoints"));
		Assert.False (Shown ("title") || Shown ("play"));
		// Each of the four clicks plays the button sound once.
		Assert.Equal (4, Count ("Play ButtonSounds"));
	}//MenuButtonsSwitchPanelsWithAClick()

	[Fact]
	public void QuitPanelOpensClosesAndQuits () {
		Host.Load (1);
		// 1 opens the panel with a video ad, 2 closes it, and 3 quits by setting Host.quit.
		Play ("click MainMenuScript.QuitMenu 1");
		Assert.True (Shown ("QuitPanel"));
		Assert.Equal (1, Count ("Ad: video"));
		Play ("click MainMenuScript.QuitMenu 2");
		Assert.False (Shown ("QuitPanel"));
		Assert.False (Host.quit);
		Play ("click MainMenuScript.QuitMenu 3");
		Assert.True (Host.quit);
	}//QuitPanelOpensClosesAndQuits()

	[Fact]
	public void BannerShowsAndHides () {
		Host.Load (1);
		Play ("click MainMenuScript.ShowBanner", "click MainMenuScript.HideBanner");
		Assert.Equal (1, Count ("Ad: banner"));
		Assert.Equal (1, Count ("Ad: hide banner"));
	}//BannerShowsAndHides()

	[Fact]
	public void RewardVideoInTheMenuAdds500Points () {
		// The stored 100 plus the stub's immediate 500 reward gives 600.
		PlayerPrefs.SetInt ("totalScore", 100);
		Host.Load (1);
		Play ("click MainMenuScript.RewardedVideo");
		Assert.Equal (600, PlayerPrefs.GetInt ("totalScore"));
	}//RewardVideoInTheMenuAdds500Points()

	[Theory]
	[InlineData (1, "OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio")]
	[InlineData (2, "OpenURL https://play.google.com/store/apps/details?id=com.example.bikegame")]
	[InlineData (3, "Share 2DBicycleRacing https://play.google.com/store/apps/details?id=com.example.bikegame")]
	[InlineData (5, "OpenURL https://play.google.com/store/apps/details?id=com.example.game5")]
	[InlineData (8, "OpenURL https://studio.example/privacy-policy/")]
	[InlineData (9, "")]
	public void LinksOpenOrShareTheirPage (int link, string said) {
		Host.Load (1);
		Play ("click MainMenuScript.User " + link);
		// The whole log must equal that one line, so loading the menu logs nothing; link 9 logs
		// nothing at all.
		Assert.Equal (said, log.ToString ().Trim ());
	}//LinksOpenOrShareTheirPage()

	[Theory]
	[InlineData (2, 28, false, true)]
	[InlineData (1, 29, true, false)]
	public void MenuButtonsHideForRemovedAdsAndDoneLevels (int removeAd, int levelDone, bool firstShown, bool othersShown) {
		PlayerPrefs.SetInt ("RemoveAd", removeAd);
		PlayerPrefs.SetInt ("LevelDone", levelDone);
		Host.Load (1);
		// One more frame so that Update has run once after Start.
		Host.Frame ();
		// RemoveAd 2 with LevelDone 28 hides Btns0 and shows the rest; RemoveAd 1 with LevelDone
		// 29 does the reverse.
		Assert.Equal (firstShown, Shown ("Btns0"));
		for (int i = 1; i <= 3; i++) {
			Assert.Equal (othersShown, Shown ("Btns" + i));
		}
	}//MenuButtonsHideForRemovedAdsAndDoneLevels()

	[Theory]
	[InlineData (2, 10000, -100.2174f)]
	[InlineData (3, 15000, -234.5015f)]
	[InlineData (4, 25000, -338.5015f)]
	[InlineData (5, 35000, -476.5015f)]
	public void BikesUnlockAtTheirPointsAndTheChoiceIsKept (int bike, int points, float panelX) {
		// One point short: the bike stays locked and bike 1 stays chosen.
		PlayerPrefs.SetInt ("totalScore", points - 1);
		Host.Load (1);
		Play ("click MainMenuScript.bikeSelectAction", "click BikeSelectMenuScript.selectBike" + bike);
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedBike"));
		Assert.True (Shown ("bike" + bike + "lock") && Shown ("bike1Selected"));
		// With exactly the points, choosing the bike unlocks it and stores it.
		PlayerPrefs.SetInt ("totalScore", points);
		Host.Load (1);
		Play ("click MainMenuScript.bikeSelectAction", "click BikeSelectMenuScript.selectBike" + bike);
		Assert.False (Shown ("bike" + bike + "lock") || Shown ("bike1Selected"));
		Assert.Equal (bike, PlayerPrefs.GetInt ("selectedBike"));
		Host.Load (1);
		Play ("click MainMenuScript.bikeSelectAction");
		Assert.True (Shown ("bike" + bike + "Selected"));
		// The third load restores the stored choice and moves the panel to that bike's exact x.
		Assert.Equal (panelX, Find ("bikeSelectionPanel").transform.localPosition.x);
	}//BikesUnlockAtTheirPointsAndTheChoiceIsKept()

	[Fact]
	public void LevelSelectUnlocksDoneLevelsAndLoadsTheChosenOne () {
		PlayerPrefs.SetInt ("LevelDone", 1);
		Host.Load (1);
		Play ("click MainMenuScript.playAction", "click MainMenuScript.chapterSelectAction 1");
		// The levelButton names repeat in each chapter panel; Find returns chapter 1's, the only
		// panel shown. LevelDone 1 unlocks button 2 only.
		Assert.True (Find ("levelButton2").GetComponent<Button> ().interactable);
		Assert.False (Find ("levelButton3").GetComponent<Button> ().interactable);
		Play ("click LevelSelectMenu.selectLevel 2");
		// selectLevel 2 loads level2, build index 3, at the end of the click's frame.
		Assert.Equal ("level2", Application.loadedLevelName);
		Assert.Equal (1, Count ("Ad: interstitial"));
	}//LevelSelectUnlocksDoneLevelsAndLoadsTheChosenOne()

	[Theory]
	[InlineData ("Accelerate", 5.1f, 1000f, 0)]
	[InlineData ("Reverse", -1000f, 0f, 0)]
	[InlineData ("Brake", 0.1f, 4.9f, 0)]
	[InlineData ("leanBack", 5f, 5f, 1)]
	[InlineData ("LeanForward", 5f, 5f, -1)]
	public void ControlButtonsDriveTheBikeWhilePressed (string action, float lowest, float highest, int turn) {
		Host.Load (2);
		Rigidbody2D body = Find ("bike").GetComponent<Rigidbody2D> ();
		body.velocity = new Vector2 (5, 0);
		Play ("press " + action);
		// press runs one frame and Run(0.5) 32 more, so the action is held for 33 frames of 1/64
		// s. From a speed of 5, accelerate gives 5 + 500 × 33 / 64 ≈ 262.8, reverse gives 5 − 300
		// × 33 / 64 ≈ −149.7, and brake multiplies the speed by 59/64 each frame, down to about
		// 0.34. A lean gives a spin of ±300 × 33 / 64 ≈ 154.7 and leaves the speed at 5.
		Host.Run (0.5f);
		Assert.InRange (body.velocity.x, lowest, highest);
		Assert.Equal (turn, Math.Sign (body.angularVelocity));
		Play ("release " + action);
		Vector2 velocity = body.velocity;
		float spin = body.angularVelocity;
		// After release no force acts and the stub physics has no friction, so speed and spin stay
		// as they were.
		Host.Run (0.5f);
		Assert.Equal (velocity, body.velocity);
		Assert.Equal (spin, body.angularVelocity);
	}//ControlButtonsDriveTheBikeWhilePressed()

	[Theory]
	[InlineData (10, "00:10", 1200)]
	[InlineData (20.5f, "00:20", 1200)]
	[InlineData (21.5f, "00:21", 1100)]
	[InlineData (45, "00:45", 1000)]
	[InlineData (111, "01:51", 400)]
	public void TimerStartsWithAccelerateAndTheScoreFallsWithTime (float seconds, string shown, int score) {
		Host.Load (2);
		Host.Run (1);
		// The timer shows nothing until the first accelerate starts it.
		Assert.Equal ("", TextOf ("timer"));
		Play ("press Accelerate");
		Host.Run (seconds);
		// Minutes and seconds, then two more digits: 111 s shows as 01:51.
		Assert.Matches ("^" + shown + ":\\d\\d$", TextOf ("timer"));
		Play ("touch bike finish");
		// The expected scores drop in steps: 1200 at 20.5 s, 1100 at 21.5 s, 1000 at 45 s and 400
		// at 111 s.
		Assert.Equal (score.ToString (), TextOf ("score"));
	}//TimerStartsWithAccelerateAndTheScoreFallsWithTime()

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt () {
		Host.Load (2);
		Play ("click SceneConrtoller.pauseResumeGame");
		Assert.True (Shown ("pauseBackground") && Shown ("pauseText") && Shown ("replay") && Shown ("mainmenu"));
		// Pausing hides the driving controls, the timer and the pause button, stops time and shows
		// one video ad.
		Assert.False (Shown ("control buttons") || Shown ("timer") || Shown ("pauseButton"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Count ("Ad: video"));
		Play ("click SceneConrtoller.pauseResumeGame");
		Assert.False (Shown ("pauseBackground") || Shown ("pauseText") || Shown ("replay") || Shown ("mainmenu"));
		Assert.True (Shown ("control buttons") && Shown ("timer") && Shown ("pauseButton"));
		Assert.Equal (1f, Time.timeScale);
	}//PauseStopsTimeAndResumeUndoesIt()

	[Fact]
	public void FinishingSavesTheScoreAndUnlocksTheNextLevel () {
		Host.Load (2);
		// Finishing at once with nothing stored scores 1200, which becomes both the best score and
		// the total.
		Play ("press Accelerate", "touch bike finish");
		Assert.Equal (1, Count ("Play win music"));
		Assert.True (Shown ("winbg") && Shown ("next") && Shown ("menuBackground"));
		Assert.Equal ("1200", TextOf ("theBestScore"));
		Assert.Equal (1200, PlayerPrefs.GetInt ("totalScore"));
		Play ("click SceneConrtoller.goToMainMenu", "click MainMenuScript.playAction", "click MainMenuScript.chapterSelectAction 1");
		// The win unlocked level 2, so its button now opens.
		Assert.True (Find ("levelButton2").GetComponent<Button> ().interactable);
	}//FinishingSavesTheScoreAndUnlocksTheNextLevel()

	[Theory]
	[InlineData (1000, 1, 1200, 3200)]
	[InlineData (1200, 45, 1200, 3000)]
	public void OnlyABetterScoreReplacesTheBestAndTheTotalGrowsByTheDifference (int best, float seconds, int newBest, int newTotal) {
		// A best of 1000 beaten by a 1200 run adds the 200 difference to 3000. A 45 s run scores
		// 1000, below the best of 1200, so neither value changes.
		PlayerPrefs.SetInt ("scorelevel1", best);
		PlayerPrefs.SetInt ("totalScore", 3000);
		Host.Load (2);
		Play ("press Accelerate");
		Host.Run (seconds);
		Play ("touch bike finish");
		Assert.Equal (newBest, PlayerPrefs.GetInt ("scorelevel1"));
		Assert.Equal (newBest.ToString (), TextOf ("theBestScore"));
		Assert.Equal (newTotal, PlayerPrefs.GetInt ("totalScore"));
	}//OnlyABetterScoreReplacesTheBestAndTheTotalGrowsByTheDifference()

	[Theory]
	[InlineData (3, 5, 5, true)]
	[InlineData (4, 0, 0, false)]
	public void AWinRaisesLevelDoneButNeverLowersItAndTheLastLevelHasNoWinPanel (int scene, int done, int newDone, bool winPanel) {
		PlayerPrefs.SetInt ("LevelDone", done);
		// Build index 3 is level2, where LevelDone 5 is kept. Build index 4 is level3, the last,
		// which shows no win panel and leaves LevelDone at 0. Both store their score.
		Host.Load (scene);
		Play ("touch bike finish");
		Assert.Equal (newDone, PlayerPrefs.GetInt ("LevelDone"));
		Assert.Equal (winPanel, Shown ("winbg"));
		Assert.True (PlayerPrefs.HasKey ("score" + Application.loadedLevelName));
	}//AWinRaisesLevelDoneButNeverLowersItAndTheLastLevelHasNoWinPanel()

	[Fact]
	public void ACrashOffersOneReviveALevelThenGameOver () {
		Host.Load (2);
		// The first crash offers the revive panel instead of game over.
		Play ("touch bike ground");
		Assert.True (Shown ("ReviveLevel"));
		Assert.False (Shown ("control buttons") || Shown ("gameoverText"));
		Play ("touch bike ground");
		Assert.True (Shown ("gameoverText") && Shown ("menuBackground"));
		Assert.Equal (1, Count ("Ad: interstitial"));
		Assert.Equal (1, Count ("Play lose music"));
		// Reloading offers the revive again, since LevelRevive.Start sets Revivable on each load.
		Host.Load (2);
		Play ("touch bike ground");
		Assert.True (Shown ("ReviveLevel"));
		Assert.False (Shown ("gameoverText"));
	}//ACrashOffersOneReviveALevelThenGameOver()

	[Theory]
	[InlineData (600, 100, true)]
	[InlineData (499, 499, false)]
	public void ReviveCashSpends500PointsWhereThereAreThat (int points, int left, bool revived) {
		PlayerPrefs.SetInt ("totalScore", points);
		Host.Load (2);
		// 600 pays 500, leaving 100, and the controls come back. 499 is not enough, so nothing is
		// spent and the revive panel stays.
		Play ("touch bike ground", "click SceneConrtoller.ReviveCash");
		Assert.Equal (left, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (revived, Shown ("control buttons"));
		Assert.NotEqual (revived, Shown ("ReviveLevel"));
	}//ReviveCashSpends500PointsWhereThereAreThat()

	[Fact]
	public void ReviveVideoRevivesOnceWatched () {
		Host.Load (2);
		// The stub counts the video as watched at once, so the level is revived within this click.
		Play ("press Accelerate", "wait 2", "touch bike ground", "click SceneConrtoller.ReviveVideo");
		Assert.True (Shown ("control buttons") && Shown ("timer") && Shown ("pauseButton"));
		Assert.False (Shown ("ReviveLevel"));
		// The clock runs on after a revive: 27 s in all scores 1100.
		Play ("wait 25", "touch bike finish");
		Assert.Equal ("1100", TextOf ("score"));
	}//ReviveVideoRevivesOnceWatched()

	[Theory]
	[InlineData ("repeat", "level1", 0)]
	[InlineData ("goToMainMenu", "mainmenu", 0)]
	[InlineData ("nextLevel", "level2", 1)]
	public void EndButtonsLoadTheirSceneAtNormalSpeed (string button, string scene, int ads) {
		Host.Load (2);
		// The rider in slowZone sets time to 0.3 before the finish; each end button must set it
		// back to 1.
		Play ("touch rider slowZone", "touch bike finish", "click SceneConrtoller." + button);
		Assert.Equal (scene, Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (ads, Count ("Ad: interstitial"));
	}//EndButtonsLoadTheirSceneAtNormalSpeed()

	[Fact]
	public void MainMenuShowsTheTotalPoints () {
		PlayerPrefs.SetInt ("totalScore", 1234);
		Host.Load (1);
		Play ("click MainMenuScript.bikeSelectAction");
		Assert.Equal ("1234", TextOf ("totalPoints"));
	}//MainMenuShowsTheTotalPoints()

	[Fact]
	public void TimeZonesSetTheSpeedForThePlayerOnly () {
		Host.Load (2);
		// Only the rider, tagged player, sets the speed; the bike touching the zone leaves it at
		// 1.
		Play ("touch bike slowZone");
		Assert.Equal (1f, Time.timeScale);
		Play ("touch rider slowZone");
		Assert.Equal (0.3f, Time.timeScale);
		Play ("touch rider normalZone");
		Assert.Equal (1f, Time.timeScale);
	}//TimeZonesSetTheSpeedForThePlayerOnly()

	[Fact]
	public void SnowDrawsOnTheSnowLayer () {
		Host.Load (2);
		Assert.Equal ("snow", Find ("snow").GetComponent<Renderer> ().sortingLayerName);
	}//SnowDrawsOnTheSnowLayer()

	[Fact]
	public void TntPushesBoxesAwayLessTheFartherTheyAre () {
		Host.Load (2);
		// Start and one frame are enough for the TNT's push: box1 is 3 from it and box2 is 6, and
		// all of them lie at y 0.
		Host.Frame ();
		Vector2 near = Find ("box1").GetComponent<Rigidbody2D> ().velocity;
		Vector2 far = Find ("box2").GetComponent<Rigidbody2D> ().velocity;
		Assert.True (near.x > far.x && far.x > 0);
		Assert.True (near.y == 0 && far.y == 0);
	}//TntPushesBoxesAwayLessTheFartherTheyAre()

	[Fact]
	public void SpinnerTurnsAt600DegreesASecondClockwise () {
		Host.Load (2);
		// One second is 64 frames; −600 degrees is clockwise, checked to within 0.01.
		Host.Run (1);
		Assert.Equal (-600f, Find ("spinner").GetComponent<Rigidbody2D> ().rotation, 0.01f);
	}//SpinnerTurnsAt600DegreesASecondClockwise()

	[Theory]
	[InlineData (1, 10)]
	[InlineData (2, 0)]
	public void AdsOnlyWhileRemoveAdIsBelow2 (int removeAd, int ads) {
		PlayerPrefs.SetInt ("RemoveAd", removeAd);
		Host.Load (1);
		// The commands cross from the menu into level1 after selectLevel 1, so the later
		// SceneConrtoller clicks reach the level's controller; Count of Ad: sums every ad request
		// logged along the way.
		Play ("click MainMenuScript.QuitMenu 1", "click MainMenuScript.QuitMenu 2", "click MainMenuScript.ShowBanner",
			"click MainMenuScript.HideBanner", "click MainMenuScript.playAction", "click MainMenuScript.chapterSelectAction 1",
			"click LevelSelectMenu.selectLevel 1", "click SceneConrtoller.pauseResumeGame",
			"click SceneConrtoller.pauseResumeGame", "click SceneConrtoller.GameOver", "touch bike finish", "click SceneConrtoller.nextLevel");
		Assert.Equal (ads, Count ("Ad:"));
	}//AdsOnlyWhileRemoveAdIsBelow2()
}//GameTests

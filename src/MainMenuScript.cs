/*
 * Drives the main menu by toggling groups of UI objects between the title screen, bike selection,
 * chapter choice and the per-chapter level lists, with a click sound on each change. The sound
 * preference persists in PlayerPrefs "soundOnOff" and is applied through the global AudioListener
 * volume. Ad calls go through AdsManager.Instance; apart from the rewarded video, they are made
 * only while the stored "RemoveAd" value is below 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Mirrors the saved sound setting: 1 for on, 0 for off.
	/// </summary>
	private int soundOnOrOff = 1;
	
	public GameObject title;
	public GameObject soundOnOff;
	public GameObject play;
	public GameObject bikeSelect;
	public GameObject bikeSelectMenu;
	public GameObject totalPoints;
	public Text TotalPointsText;
	public Toggle soundOnOffToggle;
	public GameObject chapterSelect;
	public GameObject levelSelectChapter1;

	public GameObject levelSelectChapter2;
	public GameObject levelSelectChapter3;
	public static bool reward = false;
	public GameObject[] Btns;
	public GameObject QuitPanel;
	 void Start () {
					// Any saved value other than 1 counts as off.
					if (PlayerPrefs.HasKey ("soundOnOff")) {
							if (PlayerPrefs.GetInt ("soundOnOff") == 1) {

									soundOnOffToggle.isOn = true;
									AudioListener.volume = 1f;
							} else {
									soundOnOffToggle.isOn = false;
									AudioListener.volume = 0f;

							}//else
					} else {
							// On first launch sound is saved as on, and the listener volume is
							// left unchanged.
							PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
							soundOnOffToggle.isOn = true;
					}//else

	}//Start
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the button behind Btns[0] disappears as soon as "RemoveAd"
		// reaches 2, without reopening the menu.
		if(PlayerPrefs.GetInt("RemoveAd")>=2)
		{
				Btns[0].SetActive(false);
		}

		// A "LevelDone" of 29 or more hides the buttons behind Btns[1] to Btns[3].
		if (PlayerPrefs.GetInt ("LevelDone") >= 29) {

			Btns[1].SetActive(false);
			Btns[2].SetActive(false);
			Btns[3].SetActive(false);
		}
	}//Update()
	
	public void bikeSelectAction () {
		GameObject.Find ("ButtonSounds").SendMessage ("ClickSounds");
		GetComponent<AudioSource> ().Play ();
		
		bikeSelectMenu.SetActive (true);
		totalPoints.SetActive (true);
		title.SetActive (false);
		play.SetActive (false);
		bikeSelect.SetActive (false);
		soundOnOff.SetActive (false);
		
	}//bikeSelectAction
	
	public void goToMainMenu () {
		GameObject.Find ("ButtonSounds").SendMessage ("ClickSounds");
		GetComponent<AudioSource> ().Play ();
		bikeSelectMenu.SetActive (false);
		chapterSelect.SetActive (false);
		levelSelectChapter1.SetActive (false);
		levelSelectChapter2.SetActive (false);
		levelSelectChapter3.SetActive (false);
		
		play.SetActive (true);
		bikeSelect.SetActive (true);
		soundOnOff.SetActive (true);
		title.SetActive (true);
	}//goToMainMenu
	
	public void soundOnOffAction () {
		GetComponent<AudioSource> ().Play ();
		// Takes the toggle's current state as the new setting, saving 1 or 0 and muting or
		// restoring all audio.
		if (soundOnOffToggle.isOn) {
			soundOnOrOff = 1;
			PlayerPrefs.SetInt("soundOnOff",soundOnOrOff);
			AudioListener.volume = 1f;
		} else {
			soundOnOrOff = 0;
			PlayerPrefs.SetInt("soundOnOff",soundOnOrOff);
			AudioListener.volume = 0f;
		}//else
		
	}//soundOnOffAction
	
	public void playAction () {
		GameObject.Find ("ButtonSounds").SendMessage ("ClickSounds");
		GetComponent<AudioSource> ().Play();
		// Shows only the chapter picker; the level lists stay hidden until chapterSelectAction
		// opens one.
		bikeSelectMenu.SetActive(false);
		title.SetActive(false);
		chapterSelect.SetActive(true);
		levelSelectChapter1.SetActive(false);
		play.SetActive(false);
		bikeSelect.SetActive(false);
		soundOnOff.SetActive(false);
	}//playAction
	
	public void chapterSelectAction(int chapterNo){
		GameObject.Find ("ButtonSounds").SendMessage ("ClickSounds");
		GetComponent<AudioSource> ().Play();
		chapterSelect.SetActive(false);
		
		
		// Chapter numbers other than 1 to 3 hide the picker without opening any list.
		if (chapterNo == 1) {
			levelSelectChapter1.SetActive(true);
		}//if
		if (chapterNo == 2) {
			levelSelectChapter2.SetActive(true);
		}//if		
		if (chapterNo == 3) {
			levelSelectChapter3.SetActive(true);
		}//if
	}

		/// <summary>
		/// 1 opens the quit panel (with an ad), 2 closes it and brings back the play button, and 3
		/// quits; other values do nothing.
		/// </summary>
		public void QuitMenu(int i)
		{
			if(i==1)
			{
				play.SetActive(false);
				QuitPanel.SetActive(true);
				if(PlayerPrefs.GetInt("RemoveAd")<2)
				{
						AdsManager.Instance.showUnityAdmob();
				}
			}
			if(i==2)
			{
				play.SetActive(true);
				QuitPanel.SetActive(false);
			}
			if(i==3)
			{
					Application.Quit();
			
			}		
		}

			public void ShowBanner()
			{
				if(PlayerPrefs.GetInt("RemoveAd")<2)
				{
						AdsManager.Instance.showBanner();
				}
			}

			public void HideBanner()
			{
			if(PlayerPrefs.GetInt("RemoveAd")<2)
			{
					AdsManager.Instance.hideBanner();
			}
			}//hidebannner

		public void RewardedVideo()
		{
				// Sets the static reward flag before requesting the video; unlike the other ad
				// calls, this one ignores "RemoveAd".
				reward = true;
				AdsManager.Instance.ShowRewardBasedVideo();
		}

		/// <summary>
		/// Opens one of several store or policy pages chosen by index, or shares the game's store
		/// link for 3; unknown indexes do nothing.
		/// </summary>
		public void User(int i)
		{
							
			if(i==1)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			}
			else if(i==2)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikegame");
			}
			else if(i==3)
			{
				SocialNetworks.ShareURL("2DBicycleRacing", "https://play.google.com/store/apps/details?id=com.example.bikegame");
			}
			else if(i==4)
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game4");
			}
			else if(i==5)
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game5");
			}
			else if(i==6)
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game6");
			}
			else if(i==7)
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game7");
			}
			else if (i==8)
			{
				Application.OpenURL("https://studio.example/privacy-policy/");
			}
			
		}
}//

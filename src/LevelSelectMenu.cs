/*
 * Every frame, enables the level buttons up to the saved "LevelDone" index. A chosen level loads
 * the scene one index above the button's number and shows an interstitial while "RemoveAd" is
 * below 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectMenu : MonoBehaviour {
	
	public GameObject[] levels;
	public static int levelnum;
	
	// Update is called once per frame
	void Update () {
		
		for(int i=0;i<=PlayerPrefs.GetInt("LevelDone");i++)
		{
						
				levels[i].GetComponent<Button> ().interactable = true;

			
			
		}
	}
	
	public void selectLevel(int levelNo){
		Debug.Log (levelNo);
		levelnum = levelNo;
		
		
			Application.LoadLevel (levelNo+1);
			if(PlayerPrefs.GetInt("RemoveAd")<2)
			{
					AdsManager.Instance.ShowInterstitail();
			}
		
	}//selectlevel()
}//Class

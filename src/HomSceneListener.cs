/*
 * Drives the home screen: sets up analytics and ads unless ads were removed, handles Escape with a
 * quit dialog, and maps button handlers to scene loads by build index. The first two children of
 * the object named Canvas are hidden while the quit dialog or loading sprite shows, and Start and
 * ClickNo show them again.
 */
using UnityEngine;

public class HomSceneListener : MonoBehaviour
{
	public GameObject QuitMsgBox;
	public GameObject LoadingSprite;
	public GameObject removeAds;
	string[] CAR_LOCKED_KEYS = {
		"CAR1_LOCKED",
		"CAR2_LOCKED",
		"CAR3_LOCKED",
		"CAR4_LOCKED",
		"CAR5_LOCKED"
	};
	
	void Awake ()
	{
		// The remove-ads flag reads 0 when unset, so ads start on a fresh install.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			AGameUtils.initAnalytics ();
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId,MoPubAdPosition.TopLeft);
			MoPubAds.loadAd(MoPubAds._interstitialOnStartId);		
		}
	}
	// Use this for initialization
	void Start()
	{ 
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find ("Canvas").transform.GetChild(1).gameObject.SetActive(true);
	}
	
	void OnApplicationQuit ()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	
	void OnApplicationPause (bool pauseStatus)
	{
		
	}
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape opens the quit dialog; ClickYes quits and ClickNo undoes these steps.
			QuitMsgBox.SetActive(true);
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find ("Canvas").transform.GetChild(1).gameObject.SetActive(false);
			
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
			{	
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			}
		}
		
		// Checked every frame so the remove-ads button disappears as soon as the flag becomes 1.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1)
		{
			if(removeAds.activeSelf == true)
			{
				removeAds.SetActive(false);
			}
		}
		
	}
	
	private void ClickMoreApps ()
	{
		AGameUtils.moreAppsLink ();
	}

	
	private void ClickLeaderBoard ()
	{
		Application.LoadLevel (9);
	}
	
	public void ClickProfile ()
	{
		Application.LoadLevel (1);
	}

	public void ClickAcheivements ()
	{
		Application.LoadLevel (2);
	}

	public void ClickOptions ()
	{
		Application.LoadLevel (3);
	}


	public void ClickNext ()
	{
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find ("Canvas").transform.GetChild(1).gameObject.SetActive(false);
		// Restores normal time, since MainMenuAnimationScripts slows it to 0.3 or 0.1, before
		// loading scene 1.
		Time.timeScale = 1;
		LoadingSprite.SetActive(true);
		Application.LoadLevel (1);
	}
	
	
	public void OnClickItem3 ()
	{
		Application.LoadLevel (1);
	}

	public void OnClickSeeYou ()
	{	
		Debug.Log (" button see you called");
		Application.LoadLevel (0);
	}

	
	public void OnClickQuit ()
	{
		
	}

	public void ClickYes ()
	{
		Application.Quit ();
	}
	public void ClickNo ()
	{
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find ("Canvas").transform.GetChild(1).gameObject.SetActive(true);
		Debug.Log ("NO");
		QuitMsgBox.SetActive(false);
	}

	public void ClickFeedBack ()
	{
		SendFeedbackMail ();
	}
	public static void SendFeedbackMail ()
	{	
		// Opens the mail client with only the subject filled in.
		Application.OpenURL ("mailto:?subject=Feedback");
	}
}

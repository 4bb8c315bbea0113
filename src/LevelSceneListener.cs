/*
 * Runs the level-select screen. Start shows an interstitial ad unless ads were removed, then hides
 * the lock icon of each level whose saved lock key holds the unlocked value, reading the hill or
 * city key range depending on the saved environment. Level buttons only record a zero-based index
 * in itemSelectionId, which ClickGamePlay turns into a scene index and saveData writes to
 * preferences. Every scene change uses a fixed build index.
 */
using UnityEngine;

public class LevelSceneListener : MonoBehaviour {
	public UISprite bgSprtMsg;
	public	GameObject MessageBox;
	public UILabel  lblCarName;
	public GameObject LoadingSprite;
	public UISprite carPic;
	/// <summary>
	/// Defaults to 0, so pressing play before any level button loads scene 5, the first level.
	/// </summary>
	private int itemSelectionId = 0;
	
	public UILabel[] lblLevelName;
	public GameObject[] LockBars;
	public GameObject[] LockIcons;

	private string[] LEVEL_LOCKED_KEYS ={"LEVEL1_LOCKED","LEVEL2_LOCKED","LEVEL3_LOCKED","LEVEL4_LOCKED","LEVEL5_LOCKED","LEVEL6_LOCKED","LEVEL7_LOCKED","LEVEL8_LOCKED","LEVEL9_LOCKED","LEVEL10_LOCKED"};
	private string[] LEVEL_PRICE_KEYS ={"LEVEL_PRICE1","LEVEL_PRICE2","LEVEL_PRICE3","LEVEL_PRICE4","LEVEL_PRICE5","LEVEL_PRICE6","LEVEL_PRICE7"};
	private string[] LEVEL_TICKETS_KEYS ={"LEVEL_TICKET1","LEVEL_TICKET2","LEVEL_TICKET3","LEVEL_TICKET4","LEVEL_TICKET5","LEVEL_TICKET6","LEVEL_TICKET7"};
	/// <summary>
	/// Index 3 costs 120000 coins and, in LEVEL_TICKETS_VALue, 0 tickets; only indices 5 and 6
	/// carry a ticket cost.
	/// </summary>
	private int[] LEVEL_PRICE_VALUE ={0,30000,60000,120000,240000,480000,960000};
	private int[] LEVEL_TICKETS_VALue ={0,0,0,0,0,15,25};

		void OnApplicationQuit () {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	void OnApplicationPause(bool pauseStatus) {
   }
	void Awake(){
	}
    void Start () {
		// GetInt returns 0 for a missing key, so the ad shows until the remove-ads preference is
		// set to a nonzero value.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0){
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		
		}

		// A missing environment key counts as city.
		if(PlayerPrefs.GetString("enivirement","nothing") == "hill"){
			levelUnlockHill();
		}
		else
		{
			levelUnlockCity();
		}

	}

		/// <summary>
		/// Hill icon i is tied to lock key i + 1, so LEVEL_LOCKED_KEYS needs LockIcons.Length + 1
		/// entries.
		/// </summary>
		void levelUnlockHill() {
		for(int i=0;i<LockIcons.Length;i++){
				
				// Keys never written read as "nothing", so their icons stay visible; only an exact
				// match with GameSetting.UNLOCKED_KEY hides one. Example: icon 0 reads
				// LEVEL2_LOCKED.
				if(PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[i+1],"nothing") == GameSetting.UNLOCKED_KEY){
					LockIcons[i].SetActive(false);
				}else
					continue;
		}
	}

	/// <summary>
	/// City icons use keys from index 6 upward; with 10 keys, more than 4 icons runs past the
	/// array.
	/// </summary>
	void levelUnlockCity(){
		 // Icon 0 maps to LEVEL7_LOCKED, icon 1 to LEVEL8_LOCKED, and so on.
		 int j = 6;
		 Debug.Log("city called*****");
		 for(int i=0;i<LockIcons.Length;i++){
				if(PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[j],"nothing") == GameSetting.UNLOCKED_KEY){
					LockIcons[i].SetActive(false);	
				}
						
				j ++;
		}
		 Debug.Log(j +"level counter ***********");
	
  }
	/// <summary>
	/// Zero-based level index; ClickGamePlay adds it to scene 5.
	/// </summary>
	void clickLevel1(){
		itemSelectionId = 0;
	}

	void clickLevel2(){
		itemSelectionId = 1;
		Debug.Log("itemselection id***********"+itemSelectionId);
	}

	void clickLevel3(){
		itemSelectionId = 2;
	}

	void clickLevel4(){
		itemSelectionId = 3;
	}

	void clickLevel5(){
		itemSelectionId = 4;
	}

	void clickLevel6(){
		itemSelectionId = 5;
	}

	void clickLevel7(){
		itemSelectionId = 6;
	}

	void clickLevel8(){
		itemSelectionId = 7;
	}

	void clickLevel9(){
		itemSelectionId = 8;
	}

	void clickLevel10(){
		itemSelectionId = 9;
	}

	void levelUnlock(int i){
			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMesaage(MessageBox);
	}
		
	void ClickBack(){
		LoadingSprite.SetActive(true);
		Application.LoadLevel(2);
	}

	void ClickInnerGarage(){
	Application.LoadLevel(6);
	}

	void ClickGamePlay(){

			LoadingSprite.SetActive(true);
			// Scene index comes from build order: level 1 is scene 5, level 10 is scene 14.
			Application.LoadLevel(5+itemSelectionId);
	}
	void saveData(){
			// Stores the zero-based index, so level 3 is saved as 2.
			PlayerPrefs.SetInt(GameSetting.LEVEL_KEY,itemSelectionId);
			PlayerPrefs.Save();
	}
}

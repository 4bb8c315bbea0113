/*
 * Fills the profile labels from saved strings at Start, each with its own default.
 */
using UnityEngine;

public class ProfileSceneListener : MonoBehaviour {
	public UILabel[] profileLbls;
	// Use this for initialization
	void Start () {
	// Needs at least five labels: entries 2 and 4 both show play time, and entry 3 shows the owned
	// count written by MyCarsListener.
	profileLbls[0].text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"3000");
	profileLbls[1].text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY,GameSetting.PLAYER_TICKETS);
	profileLbls[2].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
	profileLbls[4].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
	profileLbls[3].text = PlayerPrefs.GetString(GameSetting.OWN_CARS_KEY,"1");

	}
	
	void ClickBack () {
		Application.LoadLevel(0);
	}

		void BackToOuterGarage(){
		Application.LoadLevel(4);
	
	}
}

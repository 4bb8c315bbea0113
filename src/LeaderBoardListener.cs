/*
 * Fills the best-time and coin labels from saved strings at Start, using defaults when they are
 * unset; ClickBack loads build scene 0.
 */
using UnityEngine;

public class LeaderBoardListener : MonoBehaviour {
	public UILabel BestTime;
	public UILabel Level1Coins;
	// Use this for initialization
	void Start () {
		Level1Coins.text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"nothing");
		BestTime.text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
	}
	
	void  ClickBack () {
		Application.LoadLevel(0);

	}
}

/*
 * At Start, lights the icon of each unlocked bike and saves the owned count, which the profile
 * screen shows.
 */
using UnityEngine;

public class MyCarsListener : MonoBehaviour {
	public UISprite[] carsIcons;
	// Use this for initialization
	void Start () {
		int counter =1;

		// The count starts at 1 because icon 0 is never checked; for example, keys 1 and 3
		// unlocked give a count of 3.
		for(int i=1;i<carsIcons.Length;i++){
			if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[i])== GameSetting.UNLOCKED_KEY){
				carsIcons[i].alpha = 255;
				counter ++;
			}
		}

		PlayerPrefs.SetString(GameSetting.OWN_CARS_KEY,counter.ToString());
	}
	

	void BackToOuterGarage(){
		Application.LoadLevel(4);
	
	}

}

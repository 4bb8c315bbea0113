/*
 * Fills the top bar with coins, tickets and a fuel slider read from PlayerPrefs. DailyBonus runs
 * first and applies the daily coin bonus and the hourly fuel refill, so the values shown already
 * include them.
 */
using UnityEngine;
using System;


public class InitializeTopMenu : MonoBehaviour {

	public UILabel lblPlayerCoins;
	public UILabel lblPlayerTickets;
	public UISlider fuelSlider;
	
	
	// Use this for initialization
	void Start () {
		DailyBonus();
		// A value of -1 marks a first run with no fuel stored, which is then filled to the cap; 6
		// fuel shows the slider at 0.6.
		int fuel = PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY, -1);
		if(fuel == -1)
		{
			fuel = GameSetting.TOTAL_FUEL;
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, fuel);
		}
		
		fuelSlider.sliderValue = (float)fuel / GameSetting.TOTAL_FUEL;
		lblPlayerCoins.text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY, GameSetting.PLAYER_COINS);
		lblPlayerTickets.text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY, "nothing");
		if(lblPlayerTickets.text == "nothing")
			{
			lblPlayerTickets.text = GameSetting.PLAYER_TICKETS;
		}
	} 
	
	void DailyBonus()
	{
		int bonus = 1500;
		int todayDay = System.DateTime.Now.Day;
		int todayMonth = System.DateTime.Now.Month;
		int lastDay = PlayerPrefs.GetInt(GameSetting.DAY_KEY, 0);
		int lastMonth = PlayerPrefs.GetInt(GameSetting.MONTH_KEY, 0);
		int todayHour = System.DateTime.Now.Hour;
		int lastHour = PlayerPrefs.GetInt(GameSetting.HOUR_KEY,0);
		// A new day is detected when the month changed, the stored day is earlier, or no day is
		// stored; this branch and the same-day branch below exclude each other.
		if(lastMonth != todayMonth || lastDay < todayDay || lastDay == 0)
		{	string temp = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY, "nothing");
			if(temp == "nothing")
				{
				temp = GameSetting.PLAYER_COINS;
			
			}
			int playerCoins = int.Parse(temp);
			playerCoins = playerCoins + bonus;
			PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, playerCoins+"");
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, GameSetting.TOTAL_FUEL);
			PlayerPrefs.SetInt(GameSetting.DAY_KEY, todayDay);
			PlayerPrefs.SetInt(GameSetting.MONTH_KEY, todayMonth);
		}
		if(lastDay == todayDay && lastMonth == todayMonth)
		{
			int fuelValue = PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY, 0);
			// lastHour now holds the hours since the last refill. Any gap of 1 or more adds 2
			// fuel, so going from 9 to 13 gives +2. A gap of 0 or less changes nothing.
			lastHour = todayHour - lastHour;
			
			if(lastHour == 1)
			{
				fuelValue = fuelValue + 2 ;
				PlayerPrefs.SetInt (GameSetting.HOUR_KEY,todayHour);
			}
			else if(lastHour >=2)
			{
				fuelValue = fuelValue + 2 ;
				PlayerPrefs.SetInt (GameSetting.HOUR_KEY,todayHour);
			}			
			if(fuelValue > GameSetting.TOTAL_FUEL){
				fuelValue = GameSetting.TOTAL_FUEL;
		}
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, fuelValue);
		
		}
		PlayerPrefs.Save();
	}
	void reloadFuel(int s){}

	// Update is called once per frame
	void Update () {
	
	}
}

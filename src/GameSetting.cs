/*
 * Holds shared game constants, mostly PlayerPrefs key names and defaults, plus per-car tables and
 * a few static helpers. Coins and tickets are stored in PlayerPrefs as decimal strings, so they
 * are read with int.Parse and written back as strings. InitializeTopMenu reads the fuel, day,
 * month, hour and coin keys defined here. CheckCoinsAndTickets changes neither balance unless both
 * cover the cost.
 */
using UnityEngine;
/// <summary>
/// Game Declaretions 
/// </summary>

public class GameSetting:MonoBehaviour
{
	
    //Player Preferences
    public static string KEY_PLAY_TIME = "play time";
    public static string KEY_TOTAL_LAP = "total lap";
    public static string KEY_PLAYER_POSITION = "player position";
    /// <summary>
    /// Default coin balance, used when no coins are stored yet; DailyBonus adds its bonus on top,
    /// so a first launch stores 1500 + 1500 = 3000.
    /// </summary>
    public static string PLAYER_COINS = "1500";
    public static string PLAYER_TICKETS = "0";
    public static string LEVEL_KEY = "level item";
    public static string PLAYER_COINS_KEY = "Player Coins";
    public static string PLAYER_TICKETS_KEY = "Player tickets";
    public static string GAME_BG_SOUND_KEY = "sound";
    public static string GAME_BUTTON_SOUND_KEY = "buttons sound";
	 public static string INNER_GARAGE_SELECTION_KEY = "inner garage selection"; 
    public static string INNER_GARAGE_SELECTION_VALUE = "0";
    public static string PAINT_GARAGE_SELECTION_VALUE = "1";
    /// <summary>
    /// The per-car tables that follow (colors, color keys, lock keys, icon names, ticket keys,
    /// ticket values) each hold seven entries, one per car slot.
    /// </summary>
    public static Color32[] CAR_COLORS_VALUE = {
        new Color32(34,34,34,2),
        new Color32(125, 0, 0, 1),
        new Color32(49, 21, 1, 1),
        new Color32(13, 0, 109, 1),
        new Color32(49, 1, 0, 19),
        new Color32(216, 168, 0, 1),
        new Color32(61,61,61,1),
    };
    public static string[] CURRENT_PLAYER_CAR_COLORS = {
		"playerCar1Color",
        "playerCar2Color",
        "playerCar3Color",
        "playerCar4Color",
        "playerCar5Color",
        "playerCar6Color",
        "playerCar7Color",
    };
    public static string[] CAR_LOCKED_KEYS = {
        "CAR1_LOCKED",
		"CAR2_LOCKED",
		"CAR3_LOCKED",
		"CAR4_LOCKED",
		"CAR5_LOCKED",
        "CAR6_LOCKED",
        "CAR7_LOCKED",
    };
    public static int TOTAL_CHECKPOINTS = 15;
    public static string UNLOCKED_KEY = "UnLocked";
    public static string[] MY_CARS_ICONS = {
        "1st button",
		"2nd button",
		"3rd button",
		"4th button",
		"5th button",
        "6th button",
        "7th button",
    };
    /// <summary>
    /// Fuel cap; InitializeTopMenu's fuel slider is full at this value.
    /// </summary>
    public static int TOTAL_FUEL = 10;
    public static string TOTAL_FUEL_KEY = "total fuel";
    public static string DAY_KEY = "day";
    public static string MONTH_KEY = "month";
    public static string COINS_DAY_KEY = " coins day";
    public static string COINS_MONTH_KEY = "coins month";
    public static string COINS_MIN_KEY = "coins min";
    public static string COINS_HOUR_KEY = "coins hour";
    public static string MIN_KEY = "min";
    public static string HOUR_KEY = "hour";
    public static string[] CAR_TICKETS_KEYS = {
        "CAR_TICKET1",
		"CAR_TICKET2",
		"CAR_TICKET3",
		"CAR_TICKET4",
		"CAR_TICKET5",
        "CAR_TICKET6",
        "CAR_TICKET7",
    };
    /// <summary>
    /// Ticket amounts per car slot; the first slot needs 0.
    /// </summary>
    public static int[] CAR_TICKETS_VALue = {
		0,
		50,
		70,
		80,
		90,
        100,
        120,
    };
    public static string SUCCES_POPUP_BGNAME = "successfulPurchase";
    public static string NOCOIN_POPUP_BGNAME = "no coin";
    public static string NOFUEL_POPUP_BGNAME = "no fuel";
    public static string NOTICKETS_POPUP_BGNAME = "no ticket";
    public static string OWN_CARS_KEY = "own cars";
    public static string purchasedId1 = "android.test.purchased";
    public static string purchasedId2 = "coins deal2";
    public static string purchasedId3 = "coins deal3";
    public static string purchasedId4 = "coins deal4";
    public static string purchasedId5 = "coins deal5";

    //Methods


	//plus scaling animation
   
	public static void addScaleTween(GameObject obj)
	{
		// Adds a new TweenScale on each call, scaling uniformly from 10 to 360 over half a second
		// with a bounce-in curve; repeated calls stack components.
		TweenScale scale = obj.AddComponent<TweenScale>();
		scale.from = new Vector3(10,10,10);
		scale.to = new Vector3(360,360,360);
		scale.duration = .5f;
		scale.method = UITweener.Method.BounceIn;	
	}
	
	 //popup animation methos
	public static void popUpMesaage(GameObject MessageBox)
	{
    // Only activates the box; no animation is applied here.
    MessageBox.SetActive(true);
    }
	
	
    //check coins and tickets
    public static bool CheckCoinsAndTickets(int coins, int tickets)
    {
        // A missing key reads as 0; a stored value that is not an integer makes int.Parse throw.
        int tempCoins = int.Parse(PlayerPrefs.GetString(PLAYER_COINS_KEY, "0"));
        int tempTickets = int.Parse(PlayerPrefs.GetString(PLAYER_TICKETS_KEY, "0"));
        // Deducts only when both balances cover the cost: 2000 coins and 60 tickets against a cost
        // of 500 and 50 stores 1500 and 10 and returns true, while a shortfall in either changes
        // nothing and returns false.
        if (tempCoins >= coins && tempTickets >= tickets)
        {     
            tempCoins = tempCoins - coins; 
            tempTickets = tempTickets - tickets;     
            PlayerPrefs.SetString(PLAYER_COINS_KEY, tempCoins + "");   
            PlayerPrefs.SetString(PLAYER_TICKETS_KEY, tempTickets + "");
            return true;
        }
        return false;
    }
}

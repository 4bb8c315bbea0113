/*
 * Runs a garage scene in one of two modes, chosen at Start from a saved PlayerPrefs string: a
 * bike-selection mode with the bike scroll list, or a paint mode with the colour bar. Each bike
 * choice swaps the single "Car"-tagged object under the cylinder for a prefab freshly loaded from
 * Resources. A saved lock string per bike decides whether the lock button shows, along with the
 * price and tickets. OnClickGoRace reads the lock button's active state: when active it opens the
 * message box, and when inactive it saves carId and moves to the next scene. Unlocking spends the
 * numbers shown in the coin and ticket labels and writes the new balances back to PlayerPrefs,
 * while colour clicks tint the "body"-tagged renderer and store the colour index for the saved
 * CarId.
 */
using UnityEngine;

public class InnerGarageListener :  MonoBehaviour {
	public UISprite bgSprtMsg;
	public UILabel lblCarPrice;
	public UILabel lblcarTickets;
	public UILabel lblPlayerCoins;
	public UILabel lblPlayerTickets;
	
	public  GameObject LockButton;
	public  GameObject UnLockAllButton;
	public GameObject sprtBgColorsBar;
	
	public GameObject cylinder;
	/// <summary>
	/// Holds a letter from 'b' to 'g', set by OnClickItem2 to OnClickItem7 only when that bike is
	/// locked; OnClickUnLock turns it into unlock index 1 to 6. The default '\0' matches no branch,
	/// so unlocking does nothing until a locked item has been clicked.
	/// </summary>
	private char itemSelction;
	/// <summary>
	/// Zero-based bike index that OnClickGoRace saves as "CarId". The selection handlers set it
	/// only in their unlocked branch (OnClickItem1 always), so browsing a locked bike keeps the
	/// previous choice.
	/// </summary>
	private int carId = 0;
	public  GameObject MessageBox;
	public UISprite sprtCarProp;

	public GameObject sprtSplash;
	
	public GameObject CarSelectionScrollView;
	public GameObject PaintSelectionScrollView;
	
	private GameObject car;
	
	private string[] CAR_PRICE_KEYS ={"CAR_PRICE1","CAR_PRICE2","CAR_PRICE3","CAR_PRICE4","CAR_PRICE5","CAR_PRICE6","CAR_PRICE7"};
	/// <summary>
	/// Coin prices by zero-based bike index; for example, OnClickItem3 shows CAR_PRICE_VALUE[2],
	/// which is 105000.
	/// </summary>
	private int[] CAR_PRICE_VALUE ={0,75000,105000,120000,135000,150000,180000};
	/// <summary>
	/// One-based index of the shown bike, used to build "Prefabs/Bike"+id and the properties sprite
	/// name. The ClickColor handlers also overwrite it with a colour number.
	/// </summary>
	private int carSelectionID=1;
	private string package = string.Empty;
    /// <summary>
    /// Returns early when no cylinder is assigned, so the lock keys are written only in scenes that
    /// have one.
    /// </summary>
    void Awake(){
		if(!cylinder){
		return;}
		Debug.Log("awake  ************");
		unlockcars();
	}
	
	/// <summary>
	/// Writes "unlocked" into CAR_LOCKED_KEYS entries 1 to 3, so bikes 2 to 4 pass every lock check
	/// in this class; Save flushes the values to disk.
	/// </summary>
	private void unlockcars(){
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[1],GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[2],GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[3],GameSetting.UNLOCKED_KEY);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The label falls back to 40000 when no coin key is saved. unLockCar parses this label, so
	/// that default becomes spendable even though nothing stores it until a purchase succeeds.
	/// </summary>
	public void upDatePlayerCash(){
		if(!lblPlayerCoins){
		return;}
		string str = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"Nothing");
		if(str == "Nothing"){
		lblPlayerCoins.text="40000";
		return;}
		else
		{
		lblPlayerCoins.text=str;
		return;
		}
	}

	
	/// <summary>
	/// The paint value is tested first; if the key matches neither value, nothing is initialised
	/// and both scroll views keep their scene state.
	/// </summary>
	void checkWhichGarage(){
		if(PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY)== GameSetting.PAINT_GARAGE_SELECTION_VALUE){
			initPaintGarage();
			Debug.Log("paint loaded");
			return;
		}
		else if(PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY)== GameSetting.INNER_GARAGE_SELECTION_VALUE){
			initCarGarage();
			Debug.Log("car  loaded");
			return;
		}
	}
	
	void initCarGarage(){
		enableCarPaintGarge(true);
		
	}
	
	/// <summary>
	/// With CarId 0 this loads "Prefabs/Bike1". The second enableCarPaintGarge call runs after
	/// loadCar, so its colour lands on the newly loaded bike's body.
	/// </summary>
	void initPaintGarage(){
		enableCarPaintGarge(false);
		
		int carId=1 + PlayerPrefs.GetInt("CarId",0);
		Debug.Log("Prefabs/Bike"+carId);
		loadCar("Prefabs/Bike"+carId);
		
		sprtCarProp.alpha=0;
		LockButton.SetActive(false);
		enableCarPaintGarge(false);
		
	}
	
	/// <summary>
	/// true shows the bike list and hides the paint list and colour bar; false does the reverse.
	/// </summary>
	void enableCarPaintGarge(bool carGarage){
		PaintSelectionScrollView.SetActive(!carGarage);
		CarSelectionScrollView.SetActive(carGarage);
		sprtBgColorsBar.SetActive(!carGarage);
		// The colour saved for the bike in the player's hands (CarId).
		ApplyColor(GameSetting.CAR_COLORS_VALUE[PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],0)]);
	}

	/// <summary>
	/// Start runs after Awake, so the unlock writes are already in PlayerPrefs when the mode is
	/// chosen.
	/// </summary>
	public void Start() {
		checkWhichGarage();
	}
	
	/// <summary>
	/// Restores the car hidden by OnClickGoRace; car is only set there, so before that there is
	/// none to restore.
	/// </summary>
	public void ClickDone(){
		Debug.Log("done called********");
	if(car)
	car.SetActive(true);
	MessageBox.SetActive(false);
	// popUpMesaage adds a new TweenScale on every call, so removing it here leaves exactly one
	// tween for the next popup.
	Destroy(MessageBox.GetComponent<TweenScale>());
	}
	
	/// <summary>
	/// Cycles 1→2→3→1, so the arrows reach only the first three bikes; on wrapping, the lock button
	/// is hidden before selectCar checks again.
	/// </summary>
	void ClickNextCar(){
		carSelectionID = carSelectionID +1;
		if(carSelectionID > 3){
			carSelectionID=1;
			LockButton.SetActive(false);
		}
		selectCar();

	}

	/// <summary>
	/// Steps backwards, so going below 1 wraps to 3.
	/// </summary>
	void ClickPrevCar(){
		carSelectionID  = carSelectionID -1;
		if(carSelectionID <1){
			carSelectionID=3;
			LockButton.SetActive(false);
		}
		selectCar();
	}


	/// <summary>
	/// A missing key (read as "Nothing") and "Locked" both count as locked. Unlike OnClickItem2 to
	/// OnClickItem7, this method leaves the price labels and itemSelction unchanged, and bike 1
	/// always ends up with the lock hidden.
	/// </summary>
	void selectCar(){
			if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[carSelectionID-1],"Nothing") == "Nothing" || PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[carSelectionID-1],"Nothing") == "Locked"){
			LockButton.SetActive(true);
		}
		else {
			carId = carSelectionID - 1;
			LockButton.SetActive(false);
		}
		 loadCar("Prefabs/Bike"+carSelectionID);

		if(carSelectionID == 1){
			LockButton.SetActive(false);
		}
	}

	/// <summary>
	/// Bike 1 skips the lock check and always becomes carId 0.
	/// </summary>
	public void OnClickItem1(){
		carSelectionID=1;
		Debug.Log("Car 1");
		
		LockButton.SetActive(false);
		loadCar("Prefabs/Bike"+carSelectionID);
		carId = carSelectionID - 1;

	}

	/// <summary>
	/// OnClickItem2 to OnClickItem7 share one pattern: item n checks lock key n-1 and shows price
	/// and tickets n-1. For example, item 2 reads key 1 and shows 75000, and its letter 'b' later
	/// calls unLockCar(1).
	/// </summary>
	public void OnClickItem2(){
			carSelectionID=2;

		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[1],"Nothing") == "Nothing" || PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[1],"Nothing") == "Locked"){				LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='b';
		}
			else {
				carId = carSelectionID - 1;
				LockButton.SetActive(false);
		}

		loadCar("Prefabs/Bike"+carSelectionID);
	}
	
	public void OnClickItem3(){
			carSelectionID=3;
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[2],"Nothing") == "Nothing" || PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[2],"Nothing") == "Locked"){
			LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='c';
		}
			else {
				LockButton.SetActive(false);
				carId = carSelectionID - 1;
		}

		loadCar("Prefabs/Bike"+carSelectionID);
	}

	public void OnClickItem4(){
		carSelectionID=4;
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3],"Nothing") == "Nothing"|| PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3],"Nothing") == "Locked"){
			LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='d';
		}
			else {
				LockButton.SetActive(false);
				carId = carSelectionID - 1;
		}

		loadCar("Prefabs/Bike"+carSelectionID);
	}

	public void OnClickItem5(){
		carSelectionID=5;
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4],"Nothing") == "Nothing" || PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4],"Nothing") == "Locked"){
			LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='e';
		}
			else {
				LockButton.SetActive(false);
				carId = carSelectionID - 1;
		}

		loadCar("Prefabs/Bike"+carSelectionID);
	}

	public void OnClickItem6(){
		carSelectionID=6;
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[5],"Nothing") == "Nothing"|| PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[5],"Nothing") == "Locked"){
			LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='f';
		}
			else {
				LockButton.SetActive(false);
				carId = carSelectionID - 1;
			}

		loadCar("Prefabs/Bike"+carSelectionID);
	}

	/// <summary>
	/// Item 7 uses index 6, so the lock-key and ticket tables need at least seven entries.
	/// </summary>
	public void OnClickItem7(){
		carSelectionID=7;
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[6],"Nothing") == "Nothing"|| PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[6],"Nothing") == "Locked"){
			LockButton.SetActive(true);
			lblCarPrice.text  = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALue[carSelectionID-1].ToString();
			itemSelction='g';
		}
			else {
				LockButton.SetActive(false);
				carId = carSelectionID - 1;
			}
		loadCar("Prefabs/Bike"+carSelectionID);
	}

	/// <summary>
	/// An active lock button means the shown bike is locked. In that case the bike is hidden while
	/// the box is open, and ClickDone reactivates it through the stored car reference.
	/// </summary>
	public void OnClickGoRace(){
		if(LockButton.activeSelf){
			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMesaage(MessageBox);
			car = GameObject.FindWithTag("Car");
			car.SetActive(false);
		}
		else{
			PlayerPrefs.SetInt("CarId",carId);
			Debug.Log ("quick race ** caleed" + carId);
		    if(sprtSplash)	{
				sprtSplash.SetActive(true);
				}
				// Relies on the race scene directly following this one in build order.
				Application.LoadLevel(Application.loadedLevel+1);
		}

	}


	public void OnClickGoBack(){
		Application.LoadLevel(Application.loadedLevel - 1);
	}

    public void OnClickUnLockAll(){
		Debug.Log("all cars are unlocked");
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			Debug.Log("Purchasing Cars from the store");
		}

    }



	/// <summary>
	/// The coin label is always refreshed from PlayerPrefs afterwards; after a failed unlock, or
	/// when no letter is set, this just shows the saved value again.
	/// </summary>
	public void OnClickUnLock(){
		
		Debug.Log("uhnlock calledddddd******");
		if(itemSelction == 'b'){
			unLockCar(1);
		}
			else if(itemSelction == 'c'){
		unLockCar(2);
		}
		else if(itemSelction == 'd'){
		unLockCar(3);
		}
		else if(itemSelction == 'e'){
		unLockCar(4);
		}
		else if(itemSelction == 'f'){
		unLockCar(5);
		}
		else if(itemSelction == 'g'){
		unLockCar(6);
		}
		upDatePlayerCash();


	}

	void unLockAllCars(){

		
		// Entries 0 to 4 of CAR_LOCKED_KEYS are set to "UnLocked", GameSetting.UNLOCKED_KEY's value.
		if(PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3])!= GameSetting.UNLOCKED_KEY)	{
				popUpMesaage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");}
				
				for(int i=0;i<5;i++){
				PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[i],"UnLocked");
				}
				LockButton.SetActive(false);
				UnLockAllButton.SetActive(false);
				popUpMesaage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");


	}

	/// <summary>
	/// Balances come from the label texts, not from PlayerPrefs, and int.Parse throws on
	/// non-numeric text. Both the coin and ticket thresholds must be met; for example, 40000 coins
	/// against index 1's 75000 fails and shows the no-coin background. On success, only the ticket
	/// label is updated here, and the coin label is refreshed by OnClickUnLock.
	/// </summary>
	void unLockCar(int i){

		int coins = 0;
		int tickets = 0;
		coins = int.Parse(lblPlayerCoins.text);
		tickets = int.Parse(lblPlayerTickets.text);
		if(coins >= CAR_PRICE_VALUE[i] && tickets >= GameSetting.CAR_TICKETS_VALue[i])	{
		coins = coins - CAR_PRICE_VALUE[i];
		tickets = tickets - GameSetting.CAR_TICKETS_VALue[i];
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,coins.ToString());
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY,tickets.ToString());
		lblPlayerTickets.text = tickets.ToString();
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[i],GameSetting.UNLOCKED_KEY);

		
	
		LockButton.SetActive(false);
		carId =i;
		bgSprtMsg.spriteName = GameSetting.SUCCES_POPUP_BGNAME;
		popUpMesaage(" You have\n succcesfully\n unlocked the car.\n Get More Cash ");

		}
		else {
				bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
				GameSetting.popUpMesaage(MessageBox);
			}

	}
	/// <summary>
	/// Scales the box from 10 to 360 with a bounce, then activates it. ClickDone or
	/// MessageBoxButtonListener must remove the added tween afterwards.
	/// </summary>
	void popUpMesaage(string message){
			TweenScale ts = MessageBox.AddComponent<TweenScale>(); 
			ts.from = new Vector3(10,10,10);
			ts.to = new Vector3(360,360,360);
			ts.method = UITweener.Method.BounceIn;
			MessageBox.SetActive(true);
	}

	/// <summary>
	/// Resources.Load returns null for a wrong path, which makes gObj.transform throw.
	/// DestroyImmediate removes the old bike at once, so a FindWithTag in the same frame, such as
	/// ApplyColor's, cannot find it. The new bike is parented to the cylinder and keeps the
	/// prefab's world pose.
	/// </summary>
	void loadCar(string prefabPath){
		GameObject gObj = (GameObject)Resources.Load(prefabPath);
		GameObject carTemp = GameObject.FindWithTag("Car");
		DestroyImmediate(carTemp);
		GameObject newGO =Instantiate(gObj, gObj.transform.position, gObj.transform.rotation) as GameObject;
		newGO.transform.parent = cylinder.transform;
		Debug.Log("car properties "+carSelectionID);
		sprtCarProp.spriteName =  "car properties"+carSelectionID;
		
		
	}

	void OnDisable(){


	}

    /// <summary>
    /// Tints "_DiffuseColor" on the first "body"-tagged object's material, and throws if no such
    /// object exists; Renderer.material gives that renderer its own material copy.
    /// </summary>
    public void ApplyColor(Color32 CarColor){
	GameObject car  = GameObject.FindGameObjectWithTag("body");

		car.GetComponent<Renderer>().material.SetColor("_DiffuseColor",CarColor);

	}
	

	/// <summary>
	/// Colour button n applies colour n-1 and saves n-1 under the current CarId's colour key, which
	/// enableCarPaintGarge and OuterGarageListener read back later.
	/// </summary>
	void ClickColor1(){
		carSelectionID=1;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor2(){
		carSelectionID=2;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor3(){
		carSelectionID=3;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor4(){
		carSelectionID=4;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor5(){
		carSelectionID=5;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor6(){
		carSelectionID=6;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
	void ClickColor7(){
		carSelectionID=7;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
	}
}

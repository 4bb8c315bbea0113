/// <summary>
/// Runs the pre-race sequence for a vehicle race. On Start it spawns the player's vehicle chosen in
/// saved preferences, then a coroutine holds four tagged AI racers idle and hides the position
/// label during a timed countdown. Afterwards it re-enables the AI racers and the traffic and truck
/// scripts, hides the start camera, shows the label and points the main camera's follow script at
/// the spawned vehicle. loadPlayerCar runs before the coroutine starts because the camera hookup at
/// the end reads the car field it fills.
/// </summary>
[System.Serializable()]public class countDowno : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Number of countdown steps; the loop runs from countMax down to 0 inclusive at half a second
	/// per step, so 3 gives 4 steps (3, 2, 1, 0) or 2 seconds, and a negative value skips the wait.
	/// </summary>
	public int countMax;
	private int countDown;
	/// <summary>
	/// Flips every quarter second, and countDown drops only on the tick where it was true, which
	/// gives each step two 0.25 s waits.
	/// </summary>
	private bool onOff;
	private UnityEngine.GameObject car;
	private GamePLayUI gplayUIScript;
	private CarCamera carCameraScript;
	private UnityEngine.GameObject CarCameraObj;
	public UnityEngine.GameObject CarPositionsLbl;
	private UnityEngine.Color32[] CAR_COLORS_VALUE;
	private string[] CURRENT_PLAYER_CAR_COLORS;
	public countDowno() {
		CAR_COLORS_VALUE = new UnityEngine.Color32[] {
			new UnityEngine.Color32(136, 136, 136, 2),
			new UnityEngine.Color32(125, 0, 0, 1),
			new UnityEngine.Color32(49, 21, 1, 1),
			new UnityEngine.Color32(13, 0, 109, 1),
			new UnityEngine.Color32(49, 1, 0, 19),
			new UnityEngine.Color32(216, 168, 0, 1),
			new UnityEngine.Color32(61, 61, 61, 1)};
		CURRENT_PLAYER_CAR_COLORS = new string[] {
			"playerCar1Color",
			"playerCar2Color",
			"playerCar3Color",
			"playerCar4Color",
			"playerCar5Color",
			"playerCar6Color",
			"playerCar7Color"};
	}
	public virtual void Start() {
		gplayUIScript = (GamePLayUI) transform.GetComponent(typeof(GamePLayUI)) ;
		loadPlayerCar() ;
		StartCoroutine_Auto(StartRace()) ;
	}
	public virtual void loadPlayerCar() {
		// The stored "CarId" is zero-based, so the default 0 loads "Prefabs/Motorbike1" and a
		// stored 2 loads "Prefabs/Motorbike3".
		int playerCarId = 1 + UnityEngine.PlayerPrefs.GetInt("CarId", 0)  ;
		UnityEngine.Debug.Log("Prefabs/PlayerCar" + playerCarId) ;
		// Resources.Load returns null when no prefab has that name, and the next line then fails
		// on loadcar.transform.
		UnityEngine.GameObject loadcar = UnityEngine.Resources.Load("Prefabs/Motorbike" + playerCarId) as UnityEngine.GameObject ;
		// The copy is placed at the position and rotation stored on the prefab.
		car = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(loadcar, loadcar.transform.position, loadcar.transform.rotation) ;
	}
	public virtual System.Collections.IEnumerator StartRace() {
		// Each of these tags must be present in the scene, since every result is dereferenced
		// below.
		UnityEngine.GameObject AiCar1 = UnityEngine.GameObject.FindGameObjectWithTag("aicar") ;
		UnityEngine.GameObject AiCar2 = UnityEngine.GameObject.FindGameObjectWithTag("aicar2") ;
		UnityEngine.GameObject AiCar3 = UnityEngine.GameObject.FindGameObjectWithTag("aicar3") ;
		UnityEngine.GameObject AiCar4 = UnityEngine.GameObject.FindGameObjectWithTag("aicar4") ;
		if(AiCar1 == null)
		{
			UnityEngine.Debug.Log("aicar1 is null") ;
		}
		AICarScript AIDrivingscript = (AICarScript) AiCar1.GetComponent(typeof(AICarScript)) ;
		AICarScript AIDrivingscript2 = (AICarScript) AiCar2.GetComponent(typeof(AICarScript)) ;
		AICarScript AIDrivingscript3 = (AICarScript) AiCar3.GetComponent(typeof(AICarScript)) ;
		AICarScript AIDrivingscript4 = (AICarScript) AiCar4.GetComponent(typeof(AICarScript)) ;
		// Stops the AI from driving until the countdown ends.
		AIDrivingscript.enabled = false ;
		AIDrivingscript2.enabled = false ;
		AIDrivingscript3.enabled = false ;
		AIDrivingscript4.enabled = false ;
		CarPositionsLbl.SetActive(false) ;
		countDown = countMax ;
		while(countDown >= 0)
		{
			if(onOff)
			{
				yield return new UnityEngine.WaitForSeconds(0.25f) ;
				onOff = false ;
				countDown = countDown - 1;
			}
			else
			{
				onOff = true ;
				yield return new UnityEngine.WaitForSeconds(0.25f) ;
			}
		}
		AIDrivingscript.enabled = true ;
		AIDrivingscript2.enabled = true ;
		AIDrivingscript3.enabled = true ;
		AIDrivingscript4.enabled = true ;
		
		UnityEngine.GameObject.FindGameObjectWithTag("scamera").SetActive(false) ;
		CarPositionsLbl.SetActive(true) ;
		// logic focus player car
		if(carCameraScript != null)
		{
			UnityEngine.GameObject PlayCarCOM ;
			PlayCarCOM = UnityEngine.GameObject.Find("CenterOfMass") ;
			carCameraScript .target = PlayCarCOM.transform ;
		}
		UnityEngine.MonoBehaviour[] scripts = null ;
		// Enables every MonoBehaviour on each AI car, not only AICarScript.
		scripts = AiCar1.GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		scripts = AiCar2.GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		scripts = AiCar3.GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		scripts = AiCar4.GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		// Only the first object found with each of the "traffic" and "truck" tags is affected.
		scripts = UnityEngine.GameObject.FindGameObjectWithTag("traffic").GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		scripts = UnityEngine.GameObject.FindGameObjectWithTag("truck").GetComponents<UnityEngine.MonoBehaviour>() ;
		foreach(UnityEngine.MonoBehaviour script in scripts)
		{
			script.enabled = true;
		}
		// change target camera
		((CarCameraScript) UnityEngine.GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(CarCameraScript)) ).car = car .transform.GetChild(0) ;
		((CarCameraScript) UnityEngine.GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(CarCameraScript)) ).carObj = car ;
	}
}

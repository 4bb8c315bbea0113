/*
 * Picks a level scene. The city and hill buttons save an environment string and set the build
 * index that OnClickSelect loads, which defaults to 3 (the same as hill).
 */
using UnityEngine;

public class OuterLevelListener : MonoBehaviour {
	private int itemSelection = 3;
	// Use this for initialization
	void Start () {
		Debug.Log (Application.loadedLevel +"loaded level *************");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClickGoBack(){
		Application.LoadLevel(1);
	}

	void OnClickSelect(){
		Application.LoadLevel(itemSelection);
	}

	void OnClickSelectCity(){
		PlayerPrefs.SetString("enivirement","city");
		itemSelection = 4;
	}

	void OnClickSelectHill(){
			itemSelection = 3;
			PlayerPrefs.SetString("enivirement","hill");
	}
}

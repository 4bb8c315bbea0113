/*
 * Shows the saved bike at a marker and sends buttons to other scenes by build index.
 * ClickInnerGarage and ClickModify both load scene 5, but each first saves a different selection
 * value, which InnerGarageListener reads to pick selection or paint mode.
 */
using UnityEngine;

public class OuterGarageListener : MonoBehaviour {
	public GameObject carPosition;
	public GameObject LoadingSprite;

	void Awake(){

		loadOuterGarageCar();
		}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// With CarId 0 this loads "Prefabs/car1" and reads colour key 0. The tint goes to the first
	/// "body"-tagged object found, and it throws if the prefab or the body is missing.
	/// </summary>
	void loadOuterGarageCar(){
	
		int carId = 1 + PlayerPrefs.GetInt("CarId",0);
		GameObject gObj = Resources.Load("Prefabs/car"+carId) as GameObject;
		Instantiate(gObj, carPosition.transform.position, carPosition.transform.rotation);
		GameObject car  = GameObject.FindGameObjectWithTag("body");
		
		car.GetComponent<Renderer>().material.SetColor("_DiffuseColor",GameSetting.CAR_COLORS_VALUE[PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carId-1],0)]);
		}
	
	void ClickBack () {
		Application.LoadLevel(0);
	}

	void ClickInnerGarage () {
		LoadingSprite.SetActive(true);
		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY,GameSetting.INNER_GARAGE_SELECTION_VALUE);
		PlayerPrefs.Save();
		Application.LoadLevel(5);
	}

	void ClickLevel(){
		LoadingSprite.SetActive(true);
		Application.LoadLevel(6);
		
		Debug.Log("leve*****");
	
	}

	void ClickModify () {
		LoadingSprite.SetActive(true);
		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY,GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		PlayerPrefs.Save();
		Application.LoadLevel(5);

	}
	void ClickMyCars(){
		Application.LoadLevel(10);
	}

	void ClickUpgrade(){
		Application.LoadLevel(11);
	}
}

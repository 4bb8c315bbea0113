/*
 * Highlights the pressed button: the first-child sprites of five siblings turn white, then this
 * object's turns grey.
 */
using UnityEngine;

public class ChangeImageOnClick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	void OnPress(){
		Debug.Log ("Mouse Pressed");
		transform.parent.GetChild(0).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.parent.GetChild(1).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.parent.GetChild(2).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.parent.GetChild(3).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.parent.GetChild(4).GetChild(0).GetComponent<UISprite>().color = Color.white;
		// Set last, so it stays grey even when this object is one of the five whitened above.
		transform.GetChild (0).GetComponent<UISprite>().color = Color.grey;
	}
}

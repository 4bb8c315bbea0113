/*
 * On click, whitens the first-child sprites of siblings 0 and 1, then greys this object's, marking
 * it selected.
 */
using UnityEngine;

public class ChangeImageOnClick2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	void OnClick(){
		transform.parent.GetChild(0).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.parent.GetChild(1).GetChild(0).GetComponent<UISprite>().color = Color.white;
		transform.GetChild (0).GetComponent<UISprite>().color = Color.grey;
	}
}

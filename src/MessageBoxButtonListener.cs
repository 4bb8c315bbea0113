/*
 * Closes the message box that is this button's parent and removes its TweenScale, so the next
 * popup starts with a fresh tween.
 */
using UnityEngine;

public class MessageBoxButtonListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClick () {
		transform.parent.gameObject.SetActive(false);
		if(transform.parent.gameObject.GetComponent<TweenScale>()){
		Destroy(transform.parent.gameObject.GetComponent<TweenScale>());
		}
	}
}

/*
 * Sets global time scale: 0.3 at start, 0.1 in slowRotation, normal in enableGameObjects.
 */
using UnityEngine;

public class MainMenuAnimationScripts : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Time.timeScale = 0.3f;
	}
	void slowRotation(){
		Time.timeScale = 0.1f;
	}
	
	void enableGameObjects(){
		Time.timeScale = 1;
	}
}

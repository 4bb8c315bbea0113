using UnityEngine;

public class PedaButton : MonoBehaviour {
	public bool PedalPressed;

	// NGUI sends OnPress(true) when the button goes down and OnPress(false) when it is let go.
	void OnPress(bool isPressed){
		PedalPressed = isPressed;
	}
}

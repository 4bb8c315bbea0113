using UnityEngine;

/// <summary>
/// The main camera's follow script; countDowno aims it at the player's bike when the race starts.
/// </summary>
public class CarCameraScript : MonoBehaviour {
	public Transform car;
	public GameObject carObj;
}

/*
 * When an object tagged Car enters the trigger, adds three missiles to the controller tagged
 * guncontroller, then destroys this crate.
 */
using UnityEngine;

public class DestroMissilesCrates : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Car"))
		{
			updateMissile();
		}
	}
	
	void updateMissile()
	{
		GameObject.FindGameObjectWithTag("guncontroller").GetComponent<JoyStickFPSController>().playerMissiles += 3;
		Destroy(gameObject);
	}
}

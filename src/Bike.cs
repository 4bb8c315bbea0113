/*
 * Each frame while the object tagged "scamera" is inactive, turns device tilt into a static
 * steering value and sets a static acceleration from the pedal button's state. Start looks up the
 * camera and buttons by tag, so each tagged object must exist. Both fire-button colliders stay
 * disabled until the first such frame.
 */
using UnityEngine;

public class Bike : MonoBehaviour {
    private GameObject sCamera;
	public static float moveHorizontal;
	[HideInInspector]public static float bikeAcc = 0;
	private GameObject PedalButton;
	private PedaButton PedaButtonScript;
	private BoxCollider fireButton1;
	private BoxCollider fireButton2;
	
	// Use this for initialization
	void Start () {
        sCamera = GameObject.FindGameObjectWithTag("scamera");
		bikeAcc=0.0f;
		PedalButton = GameObject.FindGameObjectWithTag("pedal");
		PedaButtonScript = PedalButton.GetComponent<PedaButton>();
		fireButton1 = GameObject.FindWithTag("racepedal").GetComponent<BoxCollider>();
		fireButton2 = GameObject.FindWithTag("missileBtn").GetComponent<BoxCollider>();
		fireButton1.enabled = false;
		fireButton2.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(!sCamera.activeSelf)
        {
            float limitTilt = Input.acceleration.x;
            // Tilt beyond 0.5 either way eases toward the full value by deltaTime/6 of the gap;
            // e.g. -0.8 with deltaTime 0.06 becomes -0.802.
            if (limitTilt < -0.5f && limitTilt < 0f)
            {
                limitTilt = Mathf.Lerp (limitTilt, -1f, Time.deltaTime/6f);
                
            }
            else if (limitTilt > 0.5f)
            {
                limitTilt = Mathf.Lerp (limitTilt, 1f, Time.deltaTime/6f);
            }
            // Doubling scales a tilt of ±1 to ±2.
            moveHorizontal = limitTilt * 2f;         
		if(PedaButtonScript.PedalPressed)
		{
			bikeAcc = -0.2f;
		}
		else
			bikeAcc = 0.2f;
		fireButton1.enabled = true;
		fireButton2.enabled = true;
        }
    }
}

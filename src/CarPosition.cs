using UnityEngine;

/// <summary>
/// Distance covered and laps done by one car, read by RaceManager to work out the places.
/// </summary>
public class CarPosition : MonoBehaviour {
	private float distance;
	private int checkpoints;
	private Vector3 lastPosition;

	void Start () {
		lastPosition = transform.position;
	}

	void Update () {
		distance += Vector3.Distance(lastPosition, transform.position);
		lastPosition = transform.position;
	}

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("checkpoint")){
			checkpoints ++;
		}
	}

	public float GetDistance(){
		return distance;
	}

	// A lap is done once every checkpoint of the track has been passed.
	public int getLap(){
		return checkpoints / GameSetting.TOTAL_CHECKPOINTS;
	}
}

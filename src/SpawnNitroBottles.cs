/*
 * Places one nitro bottle at each marker; integer Random.Range(1,3) excludes 3, so each marker
 * gets the bottle1 or bottle2 prefab from Resources.
 */
using UnityEngine;

public class SpawnNitroBottles : MonoBehaviour {

	public Transform[] nitroBottlePositions ;

	// Use this for initialization
	void Start () {
		
		for(int i=0; i<nitroBottlePositions.Length; i++)
		{
			int bottleIndex = Random.Range(1,3);
			GameObject bottleObj = Resources.Load("Prefabs/nitro bottles/bottle"+ bottleIndex) as GameObject;
			Instantiate(bottleObj, nitroBottlePositions[i].position, nitroBottlePositions[i].rotation);
		}
	}
	
}

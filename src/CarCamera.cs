/*
 * A script component with one public Transform field, target, and no methods.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour {
	public Transform target;
}

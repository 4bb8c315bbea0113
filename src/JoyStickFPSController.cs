/*
 * A script component holding only a public missile count, playerMissiles.
 */
using UnityEngine;

public class JoyStickFPSController : MonoBehaviour {
	public int playerMissiles;
}

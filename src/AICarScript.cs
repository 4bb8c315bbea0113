using UnityEngine;

/// <summary>
/// A rival's driving; countDowno holds it disabled until the start countdown ends.
/// </summary>
public class AICarScript : MonoBehaviour {
}

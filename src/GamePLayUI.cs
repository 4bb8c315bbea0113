using UnityEngine;

/// <summary>
/// The race screen's UI, sitting on the same GameObject as countDowno.
/// </summary>
public class GamePLayUI : MonoBehaviour {
}

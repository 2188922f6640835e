using UnityEngine;

/// <summary>
/// Hides its own object as soon as it wakes in a scene.
/// </summary>
public class DeactivatorAndroid : MonoBehaviour {
	void Awake () {
		gameObject.SetActive (false);
	}
}

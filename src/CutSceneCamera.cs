using UnityEngine;

/// <summary>
/// While enabled, keeps the camera turned to the target.
/// </summary>
public class CutSceneCamera : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.LookAt(target);
		}
	}
}

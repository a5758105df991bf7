/*
 * Each frame, turns this object toward the rotation of target.
 */
using UnityEngine;

public class CameraLookAtTarget : MonoBehaviour {
	public Transform target;

	void Update() {
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.time * 2);
	}
}

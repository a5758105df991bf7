using UnityEngine;

/// <summary>
/// Has no behaviour. Attaching it changes nothing.
/// </summary>
public class PlayerCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}

/*
 * Each frame, moves the object in world space along one axis chosen by the vertical, horizontal or
 * Depth flags until it passes a limit shifted by local_vertical_reference_Value. Update moves only
 * when exactly one axis flag is set, and each mover only when exactly one of its two direction
 * flags is set. Only the depth axis reacts to passing its limit, by calling destroy.
 */
using UnityEngine;

public class MoveVertical : MonoBehaviour {

	public bool Destroy_On_Completion;
	public bool vertical;
	public bool up;
	public float up_Limit;
	public bool down;
	public float down_Limit;

	public bool horizontal;
	public bool left;
	public float left_Limit;
	public bool right;
	public float right_Limit;

	public bool Depth;
	public bool In;
	public float In_Limit;
	public bool Out;
	public float Out_Limit;

	public float local_vertical_reference_Value;
	/// <summary>
	/// Set only by destroy; once true, Update never moves the object again.
	/// </summary>
	private bool Stop;
	
	/// <summary>
	/// Units per second, because every step is scaled by Time.deltaTime.
	/// </summary>
	public float speed=1;

	// Use this for initialization
	void Start () {
	}

	void moveVertical(){
		if (up && !down) {
			// The limit is checked before the step, so the object can overshoot by one frame's
			// movement; with up_Limit 5 and reference 1 it rises while y is at most 4.
			if (transform.position.y <=up_Limit- local_vertical_reference_Value) {
				transform.Translate (Vector3.up * Time.deltaTime*speed, Space.World);
			}
		}
		if (down && !up) {
			if (transform.position.y >= down_Limit - local_vertical_reference_Value) {
				transform.Translate (Vector3.down * Time.deltaTime * speed, Space.World);
			}			
		}
	}
	void moveHorizontal(){
		if (left && !right) {
			if (transform.position.x >=left_Limit- local_vertical_reference_Value) {
				transform.Translate (Vector3.left * Time.deltaTime*speed, Space.World);
			}
		}
		if (right && !left) {
			// Here the reference value is added, while the left limit subtracts it.
			if (transform.position.x<= right_Limit + local_vertical_reference_Value) {
				transform.Translate (Vector3.right * Time.deltaTime * speed, Space.World);
			}
		}
	}
	void moveDepth(){
		if (In && !Out) {
			if (transform.position.z <=In_Limit+ local_vertical_reference_Value) {
				transform.Translate (Vector3.forward * Time.deltaTime*speed, Space.World);
			} else {
				destroy ();
			}
		}
		if (Out && !In) {
			if (transform.position.z>=Out_Limit- local_vertical_reference_Value) {
				transform.Translate (Vector3.back * Time.deltaTime * speed, Space.World);
			} else {
				destroy ();
			}
		}
		Debug.Log (transform.position.z);
	}
	public void destroy(){
		// Without this flag, reaching a depth limit leaves Stop false, and movement resumes if the
		// object comes back inside the limit.
		if (Destroy_On_Completion) {
			Stop = true;		
		}
	}
	// Update is called once per frame
	void Update () {
		if (!Stop) {
			if (vertical && !horizontal && !Depth) {
				moveVertical ();
			}
			if (horizontal && !vertical && !Depth) {
				moveHorizontal();
			}
			if (Depth && !vertical && !horizontal) {
				moveDepth ();
			}
		}
	}
}

/*
 * Moves the object from the Horizontal and Vertical input axes every physics step.
 */
using UnityEngine;
using UnityEngine.UI; 
public class PlayerJoystick : MonoBehaviour {

	private Rigidbody Body;

	void Awake(){
		Body =GetComponent<Rigidbody>();
	}

	void moveForward(float speed){
		transform.localPosition += transform.forward*speed*Time.deltaTime;

	}
	void moveBack(float speed){
		transform.localPosition -= transform.forward*speed*Time.deltaTime;
		}

	void moveRight(float speed){
		transform.localPosition += transform.right*speed*Time.deltaTime;
	}

	void moveLeft(float speed){
		transform.localPosition -= transform.right*speed*Time.deltaTime;
	}

	void FixedUpdate () {

		float HmoveY = Input.GetAxis("Horizontal");
		float VmoveY = Input.GetAxis("Vertical");
		// Scaling each axis by deltaTime times 8 gives up to 8 units per second at full input.
		HmoveY = HmoveY*Time.deltaTime*8;
		VmoveY = VmoveY*Time.deltaTime*8;
		// Translate uses local space by default, so movement follows the object's facing.
		transform.Translate(HmoveY,0,VmoveY);

	}
}

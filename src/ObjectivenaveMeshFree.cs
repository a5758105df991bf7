/*
 * Destroys this object when a collider tagged Dock enters its trigger, but only if
 * willDestroyOnLoad is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectivenaveMeshFree : MonoBehaviour
{
	public bool willDestroyOnLoad;



	void OnTriggerEnter (Collider other){
		if (other.tag == "Dock") {
			if(willDestroyOnLoad){
				Destroy(gameObject);
			}
		}
	}

}

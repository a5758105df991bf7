using UnityEngine;

public class Switchofflight : MonoBehaviour {

    public GameObject lighT;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	/// <summary>
	/// Turns the light off the first time an object tagged Player enters this trigger; nothing
	/// turns it back on.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player")
		{
			lighT.SetActive(false);
		}
	}


}

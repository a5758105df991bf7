using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class gaddarmove : MonoBehaviour {

    //location to move to
    public Transform location;
    //access to navmeshagent
    private NavMeshAgent agent;

	// Use this for initialization
	void Start () {

        //get the navmeshagent
        agent = GetComponent<NavMeshAgent>();
        // Also re-issued whenever the Player enters the trigger, so the agent resumes toward
        // location.
        agent.SetDestination(location.position);
    }
	

	void OnTriggerEnter(Collider other) {

        if(other.tag == "Player")
        agent.SetDestination(location.position);
    }

    // Update is called once per frame
    void Update () {

    }
}

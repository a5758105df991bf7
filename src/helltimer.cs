using UnityEngine;
using UnityEngine.SceneManagement;

public class helltimer : MonoBehaviour {

    public float time_to_run;
    public float current_Time;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

        current_Time += Time.deltaTime;

        // Stays true every frame after the deadline, so scene 1 is requested until it loads.
        if (current_Time >= time_to_run)
        {
            SceneManager.LoadScene(1);
        }
	}
}

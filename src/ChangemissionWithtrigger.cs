/*
 * Lets walking into a trigger select a mission: when a collider tagged "Player" enters,
 * MissionNumber is passed to missionselect on the CanvasChanger of the object named "Main Menu",
 * which Start finds once.
 */
using UnityEngine;

public class ChangemissionWithtrigger : MonoBehaviour {

    public int MissionNumber;

    GameObject MainMenu;

    CanvasChanger scriptCanvas;
    // Use this for initialization
    void Start ()
    {
        MainMenu = GameObject.Find("Main Menu");
        scriptCanvas = MainMenu.GetComponent<CanvasChanger>();
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnTriggerEnter (Collider other)
    {
        if(other.tag == "Player")
        {
            scriptCanvas.missionselect(MissionNumber);
        }
    }

}

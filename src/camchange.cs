/*
 * When an object tagged Player enters, activates Camtoenable, deactivates the other three cameras,
 * and swaps which of two trigger objects is active; every reference must be assigned.
 */
using UnityEngine;

public class camchange : MonoBehaviour {


    public GameObject Camtoenable;
    public GameObject Camtodisable1;
    public GameObject Camtodisable2;
    public GameObject Camtodisable3;
    public GameObject CamTriggertodisable;
    public GameObject CamTriggertoEnable;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player")
        {
           Camtoenable.SetActive(true); 
           Camtodisable1.SetActive(false);
           Camtodisable2.SetActive(false);
           Camtodisable3.SetActive(false); 
           CamTriggertodisable.SetActive(false);
           CamTriggertoEnable.SetActive(true);
        }
    }
	
}

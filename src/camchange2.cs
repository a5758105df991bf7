/*
 * When an object tagged Player enters, activates Cam1 and deactivates Cam2, Cam3 and Cam4; the
 * trigger stays active, so each entry switches again.
 */
using UnityEngine;

public class camchange2 : MonoBehaviour {

        public GameObject Cam1;
        public GameObject Cam2;
        public GameObject Cam3;
        public GameObject Cam4;

        void OnTriggerEnter(Collider other)
        {
            if(other.tag=="Player")
            {
                Cam1.SetActive(true); 
                Cam2.SetActive(false);
                Cam3.SetActive(false);
                Cam4.SetActive(false);
             
            }
        }
    	
    }

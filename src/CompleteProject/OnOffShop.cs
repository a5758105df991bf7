/*
 * Opens the shop when a collider tagged Player enters this object's trigger, by calling show_Shop
 * on the PauseManager that Start finds on the MenuCanvas object.
 */
using UnityEngine;

namespace CompleteProject
{
    public class OnOffShop : MonoBehaviour
    {



        private PauseManager script_Pausemanager;


        private GameObject Menu_Canvas;


        // Use this for initialization
        void Start()
        {


            Menu_Canvas = GameObject.Find("MenuCanvas");

            script_Pausemanager = Menu_Canvas.GetComponent<PauseManager>();


        }


        private void OnTriggerEnter(Collider other)
        {


            if (other.CompareTag("Player"))
            {


                script_Pausemanager.show_Shop();

            }




        }




    }


}

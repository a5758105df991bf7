/*
 * Makes a soul pickup fly toward the player once within 7 units, then adds its value to the game
 * manager and destroys itself. Pickups marked non_consumable never move or get collected.
 */
using UnityEngine;

namespace CompleteProject
{
    public class SoulsScript : MonoBehaviour
    {

        public GameObject player;

        public GameObject gamneManager;

        ManageGame scriptManager;

        public bool non_consumable = false;

        public int TotalSoulstogive;

        float time;

        void Awake()
        {
            player = GameObject.Find("Player");

            gamneManager = GameObject.Find("Gamemanager");
            scriptManager = gamneManager.GetComponent<ManageGame>();
        }

        /// <summary>
        /// Each fixed step while in range, time grows by half the step length, e.g. 0.01 per
        /// 0.02-second step. The Lerp fraction grows with it, so the pickup speeds up and lands on
        /// the player after about two seconds in range. time never resets when the player leaves
        /// range.
        /// </summary>
        void FixedUpdate()
        {
            if(non_consumable == true)
            {
                return;
            }

            float dist = Vector3.Distance(player.transform.position, transform.position);

            if (dist <= 7)
            {
                time += Time.deltaTime*0.5f;
                this.transform.position = Vector3.Lerp(this.transform.position, player.transform.position, time);

                // dist is measured before this step's move, so collection happens on the step
                // after the pickup comes within 0.5 units.
                if(dist <= 0.5)
                {
                    scriptManager.AddSouls(TotalSoulstogive);
                    GameObject.Destroy(this.gameObject);
                }
            }
        }      
    }
}

/*
 * When an object tagged Player enters this trigger, calls triggerpdate on the triggertuto
 * component of the scene object named Objectives and then deactivates itself, so it fires once
 * until reactivated.
 */
using UnityEngine;

namespace CompleteProject
{
    public class hidenoti : MonoBehaviour
    {
        private GameObject Mainobjective;
        private triggertuto Mainobjscript;
        // Use this for initialization
        void Start()
        {
            Mainobjective = GameObject.Find("Objectives");
            Mainobjscript = Mainobjective.GetComponent<triggertuto>();

        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {

                Mainobjscript.triggerpdate();
                this.gameObject.SetActive(false);
            }

        }
    }
}

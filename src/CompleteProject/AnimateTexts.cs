/*
 * Spawns a copy of a prefab at m_FireTransform's position and rotation, parents it under this
 * object and activates it: FireAnimation picks MainAnimator only for the exact string "Main" and
 * m_Shell for any other value, including null.
 */
using UnityEngine;

namespace CompleteProject
{
    public class AnimateTexts : MonoBehaviour
    {
        public GameObject m_Shell;
        public GameObject MainAnimator;
        public Transform m_FireTransform;
        public float m_MinLaunchForce;

        // Use this for initialization
        void Start()
        {

        }

        public void FireAnimation(string main)
        {
            if (main == "Main")
            {

                GameObject shellInstance = Instantiate(MainAnimator, m_FireTransform.position, m_FireTransform.rotation);
                shellInstance.transform.SetParent(this.gameObject.transform);
                // Activating matters if the prefab is saved inactive, since the copy keeps that
                // state.
                shellInstance.SetActive(true);
            }
            else
            {
                GameObject shellInstance = Instantiate(m_Shell, m_FireTransform.position, m_FireTransform.rotation);
                shellInstance.transform.SetParent(this.gameObject.transform);
                shellInstance.SetActive(true);
            }


        }


    }
}

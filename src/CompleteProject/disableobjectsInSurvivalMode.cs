/*
 * Looks up the object named Gamemanager in Awake. In Start, if that manager reports survival mode,
 * or is_Survival_Mode was already ticked in the Inspector, the listed objects are switched on and
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class disableobjectsInSurvivalMode : MonoBehaviour
    {
        public bool _Disable;
        public bool _Enable;

        public GameObject[] GameObjectsToDisable;
        public GameObject[] GameObjectsToEnable;

        public bool is_Survival_Mode;

        ManageGame ScriptManager;

        void Awake()
        {
            ScriptManager = GameObject.Find("Gamemanager").GetComponent<ManageGame>();
        }

        void Start()
        {
            // The flag is only ever set to true here, so a value ticked in the Inspector stays
            // true outside survival mode.
            if (ScriptManager.is_Survival_Mode)
                is_Survival_Mode = true;

            if (is_Survival_Mode)
            {
                enabledisableobj();
            }
        }

        /// <summary>
        /// The enable loop runs before the disable loop, so an object in both arrays ends up
        /// inactive. Each loop runs only when its bool is set.
        /// </summary>
        public void enabledisableobj()
        {
            if (_Enable)
            {
                for (int i = 0; i < GameObjectsToEnable.Length; i++)
                {
                    GameObjectsToEnable[i].SetActive(true);
                }
            }

            if (_Disable)
            {
                for (int i = 0; i < GameObjectsToDisable.Length; i++)
                {
                    GameObjectsToDisable[i].SetActive(false);
                }
            }
        }


    }
}

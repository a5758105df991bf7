/*
 * Toggles groups of objects: when IsTrigger is set, a collider with the configured tag entering
 * runs enabledisableobj; otherwise enabledisableobj has to be called from elsewhere.
 */
using UnityEngine;

public class EnableDisableOntrigger : MonoBehaviour {
    public bool IsTrigger;
    //false if start timer mode
    public string TriggerTag;
    public bool _Enable;
    public GameObject[] ObjectsToEnable;
    public bool _Disable;
    public GameObject[] ObjectsToDisable;

	void OnTriggerEnter (Collider other) {
        if (other.tag == TriggerTag && IsTrigger)
        {
            enabledisableobj();
        }
    }

    private void Start()
    {

    }

    /// <summary>
    /// Enabling runs before disabling, so an object in both lists ends up inactive.
    /// </summary>
    public void enabledisableobj()
    {
        if (_Enable )
        {
            for (int i = 0; i < ObjectsToEnable.Length; i++)
            {
                ObjectsToEnable[i].SetActive(true);
            }
        }
        if (_Disable)
        {
            for (int i = 0; i < ObjectsToDisable.Length; i++)
            {
                ObjectsToDisable[i].SetActive(false);
            }
        }
    }

}

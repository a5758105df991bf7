/*
 * Reacts when a collider tagged Tag enters: plays its AudioSource, toggles the listed objects per
 * their flags, then removes either this trigger or the entering object.
 */
using UnityEngine;

public class EnableOnTrigger : MonoBehaviour {
    public string Tag;
    public bool disable_bytrigger;

    public bool enable_ok, disable_ok;
    public GameObject[] Enable_this, Disable_this;

    void OnTriggerEnter(Collider other) {
        if (other.tag == Tag) {
            Debug.Log("triggered");
            // The entering object must carry an AudioSource.
            other.transform.GetComponent<AudioSource>().Play();

            if (enable_ok) {
                enable();
            }
            if (disable_ok) {
                disable();
            }

            // When disable_bytrigger is false the trigger fires once and destroys itself;
            // otherwise it stays and hides the entering object.
            if (!disable_bytrigger) {
                Destroy(this.gameObject);
            }
            else {
                other.gameObject.SetActive(false);
            }
        }
    }

    void enable() {
        for (int i =0; i<Enable_this.Length; i++) {
            Enable_this[i].SetActive(true);
        }
    }
    void disable() {
        for (int i = 0; i < Disable_this.Length; i++) {
            Disable_this[i].SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        Debug.Log("not triggered");
    }
}

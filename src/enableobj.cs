/*
 * Turns on the Mother object about one second after this component starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class enableobj : MonoBehaviour {

    public GameObject Mother;
	// Use this for initialization
	void Start () {

        // Invoke finds en by its name string, so renaming the method breaks this call.
        Invoke("en", 1.0f);
	}

    void en()
    {
        Mother.SetActive(true);
    }
}

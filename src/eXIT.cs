/*
 * Button handlers that quit the application or load the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class eXIT : MonoBehaviour {

    public void eXITgAME()
    {

	Application.Quit();

    }

    public void Load_MainMenu()
    {
        SceneManager.LoadScene(0);

    }


	

}

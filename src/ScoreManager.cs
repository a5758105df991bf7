using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// Static so any script can add to it. Awake resets it to 0 each time this component loads.
    /// </summary>
    public static int score;                // The player's score.

    Text text;                      // Reference to the Text component.

    void Awake ()
    {
        text = GetComponent <Text> ();
        score = 0;
    }

    void Update ()
    {
        // Redrawn every frame from the score the game adds to, so writers need no refresh call.
        text.text = "Score: " + CompleteProject.ScoreManager.score;
    }
}

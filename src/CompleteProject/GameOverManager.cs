using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace CompleteProject
{
    public class GameOverManager : MonoBehaviour
    {
        public GameObject BeginingDialogue;
        public PlayerHealth playerHealth;       // Reference to the player's health.


        Animator anim;
        // Reference to the animator.


        void Awake()
        {
            // Set up the reference.
            anim = GetComponent<Animator>();
        }

        void Start()
        {
            Showanim();
        }

        public void Showanim()
        {
            anim.SetTrigger("Showobj");
        }


        /// <summary>
        /// Restores clicking and sets timeScale back to 1, releasing a pause made through
        /// disableclick.
        /// </summary>
        public void UnlockPlayer()
        {

            playerHealth.enableclick();
        }

        public void StartBeginingDialog()
        {
            BeginingDialogue.SetActive(true);
        }

        void Update()
        {
            // If the player has run out of health...
            if (playerHealth.currentHealth <= -27)
            {
                // ... tell the animator the game is over.
                anim.SetTrigger("GameOver");
            }
        }
    }
}

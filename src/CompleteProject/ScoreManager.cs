/*
 * Shows the saved coin total and plays a reward sound through static references, so other code can
 * call update_Coins_text without an instance. Awake copies the inspector's text, clip and audio
 * source into the statics and zeroes the shared score, and Start then shows the total once. Since
 * these fields are static, the last ScoreManager to wake owns them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class ScoreManager : MonoBehaviour
    {
        public static int score;        // The player's score.


        int coin;
        ManageGame scripT_Manager;
        static Text text;                      // Reference to the Text component.
        public static AudioClip Reward_Audio;
        public static AudioSource reward_Source;

        public AudioClip P_Reward_Audio;
        public AudioSource P_reward_Source;

        void Awake()
        {
            // Set up the reference.
            text = GetComponent<Text>();
            scripT_Manager = GameObject.Find("Gamemanager").GetComponent<ManageGame>();
            score = 0;
            Reward_Audio = P_Reward_Audio;
            reward_Source = P_reward_Source;
        }

        /// <summary>
        /// Needs Awake to have run first, or text and reward_Source are still unset.
        /// </summary>
        public static void update_Coins_text()
        {
            text.text = SaveGame.loadtotalRupee().ToString();
            reward_Source.clip = Reward_Audio;
            reward_Source.Play();
        }

        void Start()
        {
            coin = SaveGame.loadtotalRupee();
            update_Coins_text();
        }


        void Update()
        {
        }
    }
}

/*
 * Fills a shop button's three labels from one entry of the player's weapon list, then on click
 * spends ScoreManager.score on that weapon or plays a sound when the score falls short.
 */
namespace CompleteProject
{
    using UnityEngine;
    using UnityEngine.UI;

    public class WeaponButton : MonoBehaviour
    {
        public PlayerShooting playerShotting;
        public int weaponNumber;
        public Text name;
        public Text cost;
        public Text description;

        private AudioSource source;

        // Start is called before the first frame update
        void Start()
        {
            source = GetComponent<AudioSource>();
            SetButton();
        }
        void SetButton()
        {
            // weaponNumber indexes playerShotting.weapons, and the cost gets an "Rs. " prefix, so
            // a cost of 50 shows as "Rs. 50".
            string costString = playerShotting.weapons[weaponNumber].cost.ToString();

            name.text = playerShotting.weapons[weaponNumber].name;
            cost.text = "Rs. " + costString;
            description.text = playerShotting.weapons[weaponNumber].decription;
        }

        //What happens when button clicked
        public void OnClick()
        {
            // An equal score is enough: with score 50 and cost 50, score drops to 0 and the gun is
            // activated; otherwise only the AudioSource fetched in Start plays.
            if (ScoreManager.score >= playerShotting.weapons[weaponNumber].cost)
            {
                ScoreManager.score = ScoreManager.score - playerShotting.weapons[weaponNumber].cost;
                playerShotting.ActivateGun(weaponNumber, 0, true);
            }
            else
            {
                source.Play();
            }

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}

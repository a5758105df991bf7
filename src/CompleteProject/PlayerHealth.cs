/*
 * Tracks the player's health and armor, drives the damage flash and health UI, and runs the death
 * sequence with its rebirth offer and countdown. Start and UpgradeSkillSet1 add the saved Health
 * upgrade to a base value to get the maximum. AddHealth and TakeDamage first adopt the value from
 * SaveGame.htlaehpmettnerrucdaol when it differs, then change health and pass the result to
 * SaveGame.htlaehtnerrucpmetevas. After Death, Update offers rebirth at 3 seconds and counts 3, 2,
 * 1 through PauseManager from 4 to 7 seconds. It then reports mission failure unless Rebirth or
 * Stop_count steps in first.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace CompleteProject
{
    public class PlayerHealth : MonoBehaviour
    {
        public GameObject gamemanager;
        public bool Immortal;
        public bool dont_attack;
        public int startingHealth = 100;   // The amount of health the player starts the game with.
        public int currentHealth;          // The current health the player has.
        /// <summary>
        /// Base health before upgrades; Start copies startingHealth here before raising
        /// startingHealth to the upgraded maximum.
        /// </summary>
        private int originalHealth;
        public int armor;
        public float flashSpeed = 5f;     // The speed the damageImage will fade at.

        public Color flashColour = new Color(1f, 0f, 0f, 0.1f);
        // The colour the damageImage is set to, to flash.
        public GameObject heart;
        public Slider healthSlider;
        // Reference to the UI's health bar.
        public Image damageImage;                   // Reference to an image to flash on the screen on being hurt.
        public AudioClip deathClip;                 // The audio clip to play when the player dies.

        public AudioClip NormalClip;
        public Text HealthText;
        public Text Armor_text;
        GameObject pausemanager;
        PauseManager pmanager;
        ManageGame gameman;
        Animator anim;
        // Reference to the Animator component.
        AudioSource playerAudio;
        // Reference to the AudioSource component.
        PlayerShooting playerShooting;
        // Reference to the player's shooting.

        bool isDead;
        // Whether the player is dead.
        bool damaged;
        // True when the player gets damaged.
        public float death_Time;
        /// <summary>
        /// dead marks that the rebirth offer has been shown and the failure at 7 seconds is still
        /// pending; Rebirth_b lets Update show that offer once per death.
        /// </summary>
        bool dead;
        bool Rebirth_b;
        float attackTime;
        NavMeshAgent navMeshAgenth;
        public float speed;
        /// <summary>
        /// While true, Counting pins death_Time at 4 seconds, which holds the countdown and keeps
        /// the 7-second failure from firing; Update also stops hiding the shop button.
        /// </summary>
        public bool Stop_count;
        public float originalSpeed;


        void Awake()
        {
            // Setting up the references.
            anim = GetComponent<Animator>();

            playerAudio = GetComponent<AudioSource>();

            playerShooting = GetComponentInChildren<PlayerShooting>();

            navMeshAgenth = GetComponent<NavMeshAgent>();
        }

        void Start()
        {
            // Set the initial health of the player.

            int leveloghealth = SaveGame.loadlevelupgrades("Health");
            float healthvalue = SaveGame.upgradecurrentvalue(leveloghealth, "Health");

            // Example: a startingHealth of 100 and an upgrade worth 25 give currentHealth 125,
            // originalHealth 100, and a new startingHealth of 125 that serves as the maximum.
            currentHealth = (int)healthvalue + startingHealth;
            originalHealth = startingHealth;
            startingHealth = currentHealth;

            int levelofspeed = SaveGame.loadlevelupgrades("Speed");
            float speedvalue = SaveGame.upgradecurrentvalue(levelofspeed, "Speed");
            originalSpeed = navMeshAgenth.speed;
            // An upgrade value of 7 leaves speed equal to the agent's own speed, and each unit
            // above 7 adds one.
            speed = speedvalue - 7 + originalSpeed;
            gameman = gamemanager.GetComponent<ManageGame>();
            pausemanager = GameObject.Find("MenuCanvas");
            pmanager = pausemanager.GetComponent<PauseManager>();

            healthSlider.maxValue = startingHealth;
            healthSlider.value = currentHealth;
            HealthText.text = currentHealth.ToString();

            SaveGame.htlaehtnerrucpmetevas(currentHealth);
        }

        /// <summary>
        /// Recomputes the maximum from originalHealth rather than the current maximum, so repeated
        /// calls don't stack the bonus; current health is not raised.
        /// </summary>
        public void UpgradeSkillSet1()
        {
            int leveloghealth = SaveGame.loadlevelupgrades("Health");
            float healthvalue = SaveGame.upgradecurrentvalue(leveloghealth, "Health");

            startingHealth = (int)healthvalue + originalHealth;

            healthSlider.maxValue = startingHealth;
            healthSlider.value = currentHealth;
            HealthText.text = currentHealth.ToString();
            SaveGame.htlaehtnerrucpmetevas(currentHealth);

            Debug.Log("Upgraded Values /////////////////////////////////////////////////////////////////////////////");
        }

        public void anima()
        {
            anim.SetBool("IsWalking", false);
        }

        void Update()
        {
            if (isDead)
            {

                // Hides the shop button on every frame of the death sequence unless the countdown
                // is held.
                if (!Stop_count)
                {
                    pmanager.HideShopButton();
                }
                death_Time += Time.deltaTime;
                // The Rebirth_b flag makes the offer appear on a single frame, even though many
                // frames fall inside this one-second window.
                if ((death_Time >= 3f) && (death_Time < 4f))
                {
                    if (Rebirth_b)
                    {
                        Rebirth_b = false;
                        dead = true;
                        Show_Rebirth();
                    }
                }
                Counting();

                if ((death_Time >= 7f) && dead)
                {
                    dead = false;
                    death_Time = 0f;
                    pmanager.hideRebirth();


                    missionFailed();
                }
            }

            // After Rebirth sets dont_attack, it stays true for 6 seconds of scaled time and then
            // clears.
            if (dont_attack)
            {
                attackTime += Time.deltaTime;

                if (attackTime >= 6f)
                {
                    dont_attack = false;
                    attackTime = 0f;
                }
            }

            // If the player has just been damaged...
            if (damaged)
            {
                // ... set the colour of the damageImage to the flash colour.
                damageImage.color = flashColour;
            }
            // Otherwise...
            else
            {
                // ... transition the colour back to clear.
                damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
            }

            // Reset the damaged flag.
            damaged = false;
        }

        /// <summary>
        /// Shows 3, 2 and 1 through PauseManager.countValue as death_Time passes 4, 5 and 6
        /// seconds, calling countValue on every frame inside each window.
        /// </summary>
        private void Counting()
        {
            if (Stop_count)
            {
                death_Time = 4f;
                return;
            }
            if ((death_Time >= 4f) && (death_Time < 5f))
            {

                pmanager.countValue(3);
            }
            if ((death_Time >= 5f) && (death_Time < 6f))
            {

                pmanager.countValue(2);
            }
            if ((death_Time >= 6f) && (death_Time < 7f))
            {

                pmanager.countValue(1);
            }
        }

        public void AddHealth(int amount)
        {
            int oldvalue = SaveGame.htlaehpmettnerrucdaol();
            if (currentHealth != oldvalue)
            {
                currentHealth = oldvalue;
            }
            // Clamped to the maximum: with health 120, a maximum of 125 and an amount of 20, the
            // result is 125.
            int health = currentHealth + amount;
            if (health > startingHealth)
            {
                health = startingHealth;
            }
            currentHealth = health;
            SaveGame.htlaehtnerrucpmetevas(health);
            healthSlider.value = currentHealth;

            HealthText.text = currentHealth.ToString();
        }

        public void TakeDamage(int amount)
        {
            damaged = true;
            int oldvalue = SaveGame.htlaehpmettnerrucdaol();
            if (currentHealth != oldvalue)
            {
                currentHealth = oldvalue;
            }
            // Immortal zeroes the hit, but the rest still runs, so the flash, sound and UI refresh
            // happen anyway.
            if (Immortal == true)
            {
                amount = 0;
            }
            if (currentHealth > startingHealth)
            {
                currentHealth = startingHealth;
            }


            // Any positive armor absorbs the whole hit, and damage beyond the armor does not reach
            // health. Example: armor 10 and a hit of 30 leave health unchanged, armor at -20 and
            // the text at ARMOR +0%. With armor 50 and a maximum of 125, integer math gives 50 *
            // 100 / 125 = 40%.
            if (armor <= 0)
            {
                currentHealth -= amount;
                Debug.Log("damage = " + amount);
            }
            else
            {
                armor -= amount;
                int armorper;
                if (armor > 0)
                {
                    armorper = armor * 100 / startingHealth;
                }
                else
                {
                    armorper = 0;
                }
                Armor_text.text = "ARMOR +" + armorper + "%";
            }

            SaveGame.htlaehtnerrucpmetevas(currentHealth);

            healthSlider.value = currentHealth;
            HealthText.text = currentHealth.ToString();
            playerAudio.Play();

            // isDead keeps Death from running again for hits taken while already dead.
            if (currentHealth <= 0 && !isDead)
            {
                Death();
            }
        }

        /// <summary>
        /// Also freezes the game by setting Time.timeScale to 0; enableclick restores it to 1, and
        /// disablejustclick leaves time running.
        /// </summary>
        public void disableclick()
        {
            ClickToMove ctm = GetComponent<ClickToMove>();
            ctm.enabled = false;
            Time.timeScale = 0f;
        }

        public void enableclick()
        {
            ClickToMove ctm = GetComponent<ClickToMove>();
            ctm.enabled = true;
            Time.timeScale = 1f;
        }

        public void disablejustclick()
        {
            ClickToMove ctm = GetComponent<ClickToMove>();
            ctm.enabled = false;
        }

        /// <summary>
        /// Setting isDead and Rebirth_b here starts the timed death sequence in Update.
        /// </summary>
        void Death()
        {
            disablejustclick();
            isDead = true;
            Rebirth_b = true;
            playerShooting.DisableEffects();
            anim.SetTrigger("Die");

            playerAudio.clip = deathClip;
            playerAudio.Play();
            playerShooting.enabled = false;
        }

        /// <summary>
        /// Static, so it looks up the object named Player instead of using an instance.
        /// </summary>
        public static void LooseImmortality()
        {
            GameObject.Find("Player").GetComponent<PlayerHealth>().Immortal = false;
        }

        public void missionFailed()
        {

            gameman.CalculateFinalscore();

            pmanager.ShowMissionFailScreen();
        }

        public void Show_Rebirth()
        {
            pmanager.showRebirth();
        }

        /// <summary>
        /// Clears the death state and countdown, turns shooting, movement and time back on, and
        /// starts the 6-second dont_attack window. Health returns to originalHealth plus the saved
        /// upgrade, which equals the maximum when the upgrade level matches the one Start or
        /// UpgradeSkillSet1 used.
        /// </summary>
        public void Rebirth()
        {
            Stop_count = false;
            anim.SetTrigger("Rebirth");
            pmanager.hideRebirth();
            isDead = false;
            death_Time = 0f;
            pmanager.countValue(4);

            dead = false;
            playerShooting.EnableEffects();
            playerAudio.clip = NormalClip;

            playerShooting.enabled = true;
            enableclick();
            dont_attack = true;

            int leveloghealth = SaveGame.loadlevelupgrades("Health");
            float healthvalue = SaveGame.upgradecurrentvalue(leveloghealth, "Health");

            currentHealth = (int)healthvalue + originalHealth;
            SaveGame.htlaehtnerrucpmetevas(currentHealth);
            healthSlider.maxValue = startingHealth;
            healthSlider.value = currentHealth;
            HealthText.text = currentHealth.ToString();
        }
    }
}

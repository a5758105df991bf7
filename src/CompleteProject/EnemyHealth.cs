using UnityEngine;

namespace CompleteProject {
    /// <summary>
    /// Health scales with the EnemyManager level. OnEnable resets the state, so a disabled enemy
    /// can be reused.
    /// </summary>
    public class EnemyHealth : MonoBehaviour {
        public int startingHealth = 100;
        private StatePatternEnemy enemy;
        public int currentHealth;
        protected int original_Health;
        public float sinkSpeed = 2.5f;
        public int scoreValue = 10;
        public AudioClip deathClip;
        public AudioClip damageClip;
        public bool isBoss;
        Animator anim;
        AudioSource enemyAudio;
        ParticleSystem hitParticles;
        CapsuleCollider capsuleCollider;
        bool isDead;
        bool isSinking;
        private EnemyHealthSlider scriptslider;
        private EnemyManager manageEnemy;
        public bool alreadyspawned;
        private int enemy_level_1;
        private GameObject managegame;
        ManageGame gameManager;
        private objectSpawner scriptPowerups;
        private SpawnSouls scriptSouls;



        void Awake() {

            anim = GetComponent<Animator>();
            enemyAudio = GetComponent<AudioSource>();
            // The hurt clip is taken from the AudioSource, so OnEnable can restore it after Death
            // swaps in deathClip.
            damageClip = enemyAudio.clip;
            hitParticles = GetComponentInChildren<ParticleSystem>();
            capsuleCollider = GetComponent<CapsuleCollider>();
            enemy = GetComponent<StatePatternEnemy>();
            managegame = GameObject.Find("Gamemanager");
            gameManager = managegame.GetComponent<ManageGame>();
            manageEnemy = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
            // Setup overwrites startingHealth, so the inspector value is kept here. Without it,
            // every re-enable would multiply again. Example: 100 at level 3 gives 300.
            original_Health = startingHealth;
            Setup();
            scriptPowerups = GetComponent<objectSpawner>();
            scriptSouls = GetComponent<SpawnSouls>();
            scriptslider = GetComponent<EnemyHealthSlider>();
        }

        void Setup() {
            enemy_level_1 = manageEnemy.Level;
            // Level 0 gives zero health, so the first hit kills.
            currentHealth = original_Health * enemy_level_1;
            startingHealth = currentHealth;
            Debug.Log("total health = " + currentHealth);
            // A disable cancels this pending call.
            Invoke("LevelOnUi", 0.5f);
        }

        void Update() {
            if (isSinking) {
                transform.Translate(-Vector3.up * sinkSpeed * Time.deltaTime);
            }
        }


        /// <summary>
        /// Unlike TakeDamageBullet, this moves the hit particles and leaves the slider alone.
        /// </summary>
        public void TakeDamage(int amount, Vector3 hitPoint) {
            // If the enemy is dead...
            if (isDead) {
                // ... no need to take damage so exit the function.
                return;
            }

            // Play the hurt sound effect.
            enemyAudio.Play();
            // Reduce the current health by the amount of damage sustained.
            currentHealth -= amount;

            // Set the position of the particle system to where the hit was sustained.
            hitParticles.transform.position = hitPoint;

            // And play the particles.
            hitParticles.Play();

            // If the current health is less than or equal to zero...
            if (currentHealth <= 0) {
                // ... the enemy is dead.

                Death();
                // Counted once per death; the isDead check blocks further hits.
                EnemyManager.time++;
            }
            enemy.hitted = true;
        }
        public void TakeDamageBullet(int amount) {
            // If the enemy is dead...
            if (isDead) {
                // ... no need to take damage so exit the function.
                return;
            }

            // Play the hurt sound effect.
            enemyAudio.Play();

            // Reduce the current health by the amount of damage sustained.
            currentHealth -= amount;
            // startingHealth is the level-scaled maximum, so the slider shows the remaining
            // fraction.
            scriptslider.SetSlider(startingHealth, currentHealth);
            // If the current health is less than or equal to zero...
            if (currentHealth <= 0) {
                // ... the enemy is dead.
                Death();
                EnemyManager.time++;
            }
            enemy.hitted = true;
        }



        /// <summary>
        /// Death does not deactivate the enemy; StartSinking does. alreadyspawned makes the next
        /// enable restore the slider.
        /// </summary>
        void Death() {
            scriptslider.DisableSlider();
            // The enemy is dead.
            isDead = true;
            alreadyspawned = true;
            // Turn the collider into a trigger so shots can pass through it.
            capsuleCollider.isTrigger = true;

            // Tell the animator that the enemy is dead.
            anim.SetTrigger("Dead");

            // Set the audiosource to play the death clip and play it (this will stop the hurt sound from playing).
            enemyAudio.clip = deathClip;
            enemyAudio.Play();
        }
        void OnDisable() {
            CancelInvoke();

        }
        /// <summary>
        /// Runs Setup before clearing isDead, so a reused enemy returns with full, level-scaled
        /// health. It also restores the solid collider and the hurt clip.
        /// </summary>
        void OnEnable() {
            Setup();
            isDead = false;
            isSinking = false;

            if (alreadyspawned) {
                scriptslider.EnableSlider();
                LevelOnUi();

            }

            capsuleCollider.isTrigger = false;
            enemyAudio.clip = damageClip;
        }
        public void LevelOnUi() {
            scriptslider.SetLevel(enemy_level_1);
        }

        /// <summary>
        /// Spawns drops, adds score and counts the kill. The object is deactivated at the end of
        /// this same call, so Update stops running on it.
        /// </summary>
        public void StartSinking() {
            scriptPowerups.Spawn();
            scriptSouls.Spawn();
            // Make the rigidbody kinematic.
            GetComponent<Rigidbody>().isKinematic = true;

            // The enemy should now sink.
            isSinking = true;
            // Increase the score by the enemy's score value.
            ScoreManager.score += scoreValue;
            // Bosses and ordinary enemies are counted separately.
            if (isBoss) {
                gameManager.AddBosskills();
            }
            else {
                gameManager.AddEnemykills();
            }

            // Deactivate the enemy.
            gameObject.SetActive(false);
        }

    }

}

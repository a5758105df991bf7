using UnityEngine;

namespace CompleteProject {
    /// <summary>
    /// Shooter enemies fire shells in bursts, the others deal direct damage. Launch force and shell
    /// damage scale with the EnemyManager level.
    /// </summary>
    public class EnemyAttack : MonoBehaviour {
        public int Enemy_Level;
        public float timeBetweenRounds = 0.5f;
        public int NoooBulletsinOneRound;
        public int[] NextRoundRange;
        public float timeBetweenBulletsInoneRound;
        public float[] NextBulletRange;
        public int attackDamage = 10;
        public float m_MinLaunchForce = 15f;  
        public float m_MaxLaunchForce = 30f;        
        public float m_MaxChargeTime = 0.75f;               
        public bool playerInRange;

        //-------------------------
        private float baseMinLaunchForce = 15f;
        public Rigidbody m_Shell;
        public Transform m_FireTransform;
        public AudioSource m_ShootingAudio;        
        public AudioClip m_FireClip;      
        public AudioClip laugh;

        private string m_FireButton;         
        private float m_ChargeSpeed;              
        private bool playerDead;
        public bool Shooter;
        public bool CanShoot;
        //-------------------------
        SphereCollider colloider;
        Animator anim;
        GameObject player;
        PlayerHealth playerHealth;
        EnemyHealth enemyHealth;
        float timer;
        int shots;
        float bulletFireTime;
        public float shootdistance;
        EnemyManager ManageEnemy;



        /// <summary>
        /// Runs Setup again, so a re-enabled enemy picks up the current level.
        /// </summary>
        void OnEnable() {
            Setup();
            CanShoot = false;
            playerInRange = false;
        }


        /// <summary>
        /// Needs an object tagged Player with PlayerHealth and an object named "EnemyManager". The
        /// inspector minimum force is kept here before Setup overwrites it, so repeated Setup calls
        /// don't compound.
        /// </summary>
        void Awake() {
            player = GameObject.FindGameObjectWithTag("Player");
            playerHealth = player.GetComponent<PlayerHealth>();
            enemyHealth = GetComponent<EnemyHealth>();
            ManageEnemy = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
            anim = GetComponent<Animator>();
            colloider = GetComponent<SphereCollider>();
            baseMinLaunchForce = m_MinLaunchForce;
        }
        void Start() {
            Setup();
        }

        void Setup() {
            // NextBulletRange needs two entries.
            timeBetweenBulletsInoneRound = Random.Range(NextBulletRange[0], NextBulletRange[1]);
            Enemy_Level = ManageEnemy.Level;
            // Level 2 with a base of 15: 2*3 + 15 + 7 = 28.
            m_MinLaunchForce = (Enemy_Level * 3) + baseMinLaunchForce + 7;
        }

        void OnTriggerEnter(Collider other) {
            if (other.gameObject == player) {
                // ... the player is in range.
                playerInRange = true;
                // The trigger shrinks once the player enters and is not restored on exit.
                colloider.radius = .8f;
                // A living enemy hits at once on entry, whatever CanShoot, Shooter or the timer say.
                if (enemyHealth.currentHealth > 0) {
                    Attack();
                }
            }
        }


        void OnTriggerExit(Collider other) {
            if (other.gameObject == player) {
                // ... the player is no longer in range.
                playerInRange = false;
            }
        }


        void Update() {
            // Add the time since Update was last called to the timer.
            timer += Time.deltaTime;

            //This Portion of the Code Handles the Random round of bullets fired by the enemy..
            if (shots < NoooBulletsinOneRound && shots > 0) {
                // Mid-burst the short gap applies. The pause before the next round is rerolled
                // every frame; integer Random.Range excludes the upper bound, so {2,5} gives 2, 3
                // or 4 seconds.
                bulletFireTime = timeBetweenBulletsInoneRound;
                //Generate random rounds to fire next
                timeBetweenRounds = Random.Range(NextRoundRange[0], NextRoundRange[1]);
            }
            else {
                // Before the first shot and after a full burst, the next shot waits for the round
                // gap.
                shots = 0;
                bulletFireTime = timeBetweenRounds;
            }
            // If the timer exceeds the fire time, the enemy may shoot, the enemy is not dead, and the player is not attacking...
            if (timer >= bulletFireTime && CanShoot && enemyHealth.currentHealth > 0 && !playerHealth.dont_attack) {
                if (Shooter) {
                    if (playerHealth.currentHealth > 0) {
                        // ... Attack.
                        Fire();
                    }
                }
                else {
                    Attack();
                }
            }
            // If the player has zero or less health...
            if (playerHealth.currentHealth <= 0) {
                // ... tell the animator the player is dead.
                if (!playerDead) {
                    // playerDead makes the laugh play only once.
                    anim.SetTrigger("PlayerDead");
                    m_ShootingAudio.clip = laugh;
                    Debug.Log("audio play");
                    m_ShootingAudio.Play();
                }
                playerDead = true;

            }

        }

        /// <summary>
        /// m_Shell must carry ShellExplosion. The shell aims at the player's heart and gets the
        /// level for its damage.
        /// </summary>
        void Fire() {
            // Reset the timer.
            timer = 0f;
            shots++;
            m_FireTransform.LookAt(playerHealth.heart.transform);

            // // Create an instance of the shell and store a reference to it's rigidbody.
            Rigidbody shellInstance =
                Instantiate(m_Shell, m_FireTransform.position, m_FireTransform.rotation);

            // // Set the shell's velocity to the launch force in the fire position's forward direction.
            shellInstance.transform.GetComponent<ShellExplosion>().Updatem_MaxDamage(Enemy_Level);
            // Speed uses the level-scaled force from Setup.
            shellInstance.velocity = m_MinLaunchForce * m_FireTransform.forward;

            // // Change the clip to the firing clip and play it.
            m_ShootingAudio.clip = m_FireClip;
            m_ShootingAudio.Play();
        }




        /// <summary>
        /// Restarts the timer even when the player is already dead.
        /// </summary>
        void Attack() {
            // Reset the timer.
            timer = 0f;

            // If the player has health to lose...
            if (playerHealth.currentHealth > 0) {
                // ... damage the player.
                playerHealth.TakeDamage(attackDamage);
            }
        }
    }
}

using UnityEngine;


namespace  CompleteProject
{
    /// <summary>
    /// The shell damages the Player at most once. It destroys itself on hitting Player or Terrain,
    /// or after m_MaxLifeTime seconds.
    /// </summary>
    public class ShellExplosion : MonoBehaviour
    {
        [Header("max Damage Limit 10 to 50")]
        public float m_MaxDamage = 100f;
        public LayerMask m_TankMask;                        // Used to filter what the explosion affects, this should be set to "Players".
        public ParticleSystem m_ExplosionParticles;         // Reference to the particles that will play on explosion.
        public AudioSource m_ExplosionAudio;                // Reference to the audio that will play on explosion.
        public float m_ExplosionForce = 1000f;              // The amount of force added to a tank at the centre of the explosion.
        public float m_MaxLifeTime = 2f;                    // The time in seconds before the shell is removed.
        public float m_ExplosionRadius = 5f;                // The maximum distance away from the explosion tanks can be and are still affected.
        public GameObject playerChar;
        private PlayerHealth PlayerCharHealth;
        EnemyManager ManageEnemy;
        public float Level_Enemy;
        float Temp_Damage;
        bool damaged = false;

        void Awake()
        {
            // The scene needs objects named "Player" with PlayerHealth and "EnemyManager" with
            // EnemyManager. Find returns null otherwise, and the following GetComponent call
            // throws.
            playerChar = GameObject.Find("Player");
            PlayerCharHealth = playerChar.GetComponent<PlayerHealth>();
            ManageEnemy = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();

        }

        void Start ()
        {
            // Example: Level_Enemy 2 with m_MaxDamage 100 gives 110.
            Temp_Damage = ((Level_Enemy)*5)+(m_MaxDamage);
            // If it isn't destroyed by then, destroy the shell after it's lifetime.
            Destroy (gameObject, m_MaxLifeTime);
        }

        public void Updatem_MaxDamage(int value)
        {
            Level_Enemy = value;
            // Each call adds value * 5 to the current m_MaxDamage, so repeated calls compound. Two
            // calls with 2, starting from 100, give 110 and then 120.
            m_MaxDamage = ((Level_Enemy) * 5) + (m_MaxDamage);
        }


        private void OnTriggerEnter(Collider other)
        {

            // Enemy colliders are ignored, so shells pass through enemies.
            if (other.tag != "Enemy")
            {//if not enemy?
                if (other.tag == "Player")
                {//op char hit
                    // Destroy takes effect only after the frame, so the flag stops a second
                    // collider hit in the same frame from damaging the player again.
                    if (damaged == false)
                    {

                        // The cast truncates: 112.7 becomes 112.
                        PlayerCharHealth.TakeDamage((int)(m_MaxDamage));
                        damaged = true;
                        Debug.Log("Attacked"+ m_MaxDamage);
                        Blow();
                    }
                }

                if (other.tag == "Terrain")
                {//if wall?
                    Blow();
                }
            }
            

        }

        /// <summary>
        /// The particles are detached before the shell is destroyed so they keep playing. They are
        /// removed after their own duration.
        /// </summary>
        private void Blow()
        {
            
                // Play the particle system.
                m_ExplosionParticles.transform.parent = null; 
                m_ExplosionParticles.Play();
            // Play the explosion sound effect.
            m_ExplosionAudio.Play();
				// Once the particles have finished, destroy the gameobject they are on.
			Destroy (m_ExplosionParticles.gameObject, m_ExplosionParticles.duration);

            // Destroy the shell.
            Destroy (gameObject);
        }

        /// <summary>
        /// Example: radius 5 and distance 2 give (5 - 2) / 5 = 0.6, so 0.6 × 100 = 60. Distances
        /// beyond the radius clamp to 0.
        /// </summary>
        private float CalculateDamage(Vector3 targetPosition)
        {
            // Create a vector from the shell to the target.
            Vector3 explosionToTarget  = targetPosition - transform.position;

            // Calculate the distance from the shell to the target.
            float explosionDistance = explosionToTarget.magnitude;

            // Calculate the proportion of the maximum distance (the explosionRadius) the target is away.
            float relativeDistance  = (m_ExplosionRadius - explosionDistance) / m_ExplosionRadius;

            // Calculate damage as this proportion of the maximum possible damage.
            float damage = relativeDistance * m_MaxDamage;

            // Make sure that the minimum damage is always 0.
            damage = Mathf.Max(0f, damage);

            return damage;
        }
    }
}

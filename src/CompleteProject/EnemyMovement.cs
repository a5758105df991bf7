using UnityEngine;
using UnityEngine.AI;

namespace CompleteProject {
    /// <summary>
    /// Chases the player with the NavMeshAgent while both are alive.
    /// </summary>
    public class EnemyMovement : MonoBehaviour {
        Transform player;               // Reference to the player's position.
        PlayerHealth playerHealth;      // Reference to the player's health.
        EnemyHealth enemyHealth;        // Reference to this enemy's health.
        NavMeshAgent nav;               // Reference to the nav mesh agent.


        void Awake() {
            // Set up the references.
            player = GameObject.FindGameObjectWithTag("Player").transform;
            playerHealth = player.GetComponent<PlayerHealth>();
            enemyHealth = GetComponent<EnemyHealth>();
            nav = GetComponent<NavMeshAgent>();
        }


        /// <summary>
        /// Once either health reaches zero, the agent is switched off where it stands; this script
        /// never turns it back on.
        /// </summary>
        void Update() {
            // If the enemy and the player have health left...
            if (enemyHealth.currentHealth > 0 && playerHealth.currentHealth > 0) {
                // ... set the destination of the nav mesh agent to the player.
                nav.SetDestination(player.position);
            }
            // Otherwise...
            else {
                // ... disable the nav mesh agent.
                nav.enabled = false;
            }
        }
    }

}

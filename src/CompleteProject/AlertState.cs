using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Search between patrol and chase. The enemy stands and turns on the spot at
    /// searchingTurnSpeed; seeing the player through the eyes ray starts a chase, and after
    /// searchingDuration it gives up and patrols toward the player's last location.
    /// </summary>
    public class AlertState : IEnemyState
    {
        private readonly StatePatternEnemy enemy;
        private float searchTimer;

        public AlertState(StatePatternEnemy statePatternEnemy)
        {
            enemy = statePatternEnemy;
        }

        public void UpdateState()
        {
            Look();
            Search();
        }

        public void OnTriggerEnter(Collider other)
        {

        }

        /// <summary>
        /// Lost_Time restarts at 0, so patrol waits searchingDuration before it may alert again.
        /// </summary>
        public void ToPatrolState()
        {
            searchTimer = 0;
            enemy.playerLost = true;
            enemy.playerLastLocation = enemy.chaseTarget != null ? enemy.chaseTarget.position : enemy.player.position;
            enemy.Lost_Time = 0;
            enemy.navMeshAgent.stoppingDistance = 0;
            enemy.currentState = enemy.patrolState;
        }

        public void ToAlertState()
        {
        }

        public void ToChaseState()
        {
            searchTimer = 0;
            enemy.navMeshAgent.stoppingDistance = enemy.stopdistance;
            enemy.currentState = enemy.chaseState;
        }

        private void Look()
        {
            RaycastHit hit;

            if (Physics.Raycast(enemy.eyes.transform.position, enemy.eyes.transform.forward, out hit, enemy.sightRange) && hit.collider.CompareTag("Player"))
            {
                enemy.chaseTarget = hit.transform;
                enemy.playerLost = false;

                if (enemy.enemyAttack.Shooter == true)
                {
                    enemy.enemyAttack.CanShoot = true;
                }

                ToChaseState();
            }
        }

        private void Search()
        {
            if (enemy.currentState != this)
            {
                return;
            }

            enemy.meshRendererFlag.material.color = Color.yellow;
            enemy.navMeshAgent.Stop();
            enemy.transform.Rotate(0, enemy.searchingTurnSpeed * Time.deltaTime, 0);

            searchTimer += Time.deltaTime;

            if (searchTimer >= enemy.searchingDuration)
            {
                ToPatrolState();
            }
        }
    }
}

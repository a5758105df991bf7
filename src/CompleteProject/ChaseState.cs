/*
 * Drives an enemy while it chases: each frame it re-checks line of sight to the chase target, sets
 * shooting and close-range flags from the distance, then steers the nav mesh agent and sidesteps
 * when close. It reads and writes fields on the StatePatternEnemy given to its constructor. If the
 * sight ray misses, or hits something other than the player or another enemy, it hands the enemy
 * to the alert state. While the enemy's chaseplayer is null, it also passes the target to each
 * Enemy-tagged collider within 50 units and switches those enemies to chase.
 */
using UnityEngine;


namespace CompleteProject
{

    public class ChaseState : IEnemyState
    {
        private readonly StatePatternEnemy enemy;
		public StatePatternEnemy enemynext;
        private float timer = 0;
        /// <summary>
        /// Sideways step direction used while within stopping distance; it alternates between -3
        /// and 3 on a 4-second cycle driven by timer.
        /// </summary>
        int x = -3;

        public ChaseState(StatePatternEnemy statePatternEnemy)
        {
            enemy = statePatternEnemy;
        }

        public void UpdateState()
        {
            // Look runs first so Chase uses this frame's StoppingDistance; if Look switches to
            // alert, Chase still runs this frame because the switch only replaces currentState.
            Look();
            Chase();
        }

        public void OnTriggerEnter(Collider other)
        {

        }

        public void ToPatrolState()
        {
            // Only the stopping distance is reset here; currentState is left unchanged.
            enemy.navMeshAgent.stoppingDistance = 0;
        }

        public void ToAlertState()
        {
            enemy.navMeshAgent.stoppingDistance = enemy.stopdistance;

            enemy.currentState = enemy.alertState;
        }


        public void ToChaseState()
        {
        }


        private void Look()
        {
            RaycastHit hit;

			// The ray aims at the target plus offset (0, 0.5, 0 by default) rather than along the
			// eyes' forward, so sight is kept even when the enemy faces elsewhere.
			Vector3 rayDirection = (enemy.chaseTarget.position + enemy.offset) - enemy.eyes.transform.position;

            if (Physics.Raycast(enemy.eyes.transform.position, rayDirection, out hit, enemy.sightRange) && hit.collider.CompareTag("Player"))
            {
                enemy.chaseTarget.position = hit.transform.position;

                float distance = Vector3.Distance(enemy.transform.position, hit.transform.position);

                if (distance <= enemy.shootdistance)
                {
                    enemy.enemyAttack.CanShoot = true;
                }
                else
                {
                    enemy.enemyAttack.CanShoot = false;
                }

                // Zombies never set StoppingDistance, so they never dodge and the agent is always
                // resumed.
                if (distance <= enemy.navMeshAgent.stoppingDistance && enemy.Zombie == false)
                {
                    enemy.StoppingDistance = true;
                }
                else
                {
                    enemy.StoppingDistance = false;
                }

            }
            else
            {
                // A ray blocked by another enemy leaves the chase unchanged, so allies in the way
                // don't make it give up.
                if (Physics.Raycast(enemy.eyes.transform.position, rayDirection, out hit, enemy.sightRange) &&
                    hit.collider.CompareTag("Enemy"))
                {

                }
                else
                {
                    // Only shooters have CanShoot cleared on losing sight.
                    if (enemy.enemyAttack.Shooter == true)
                    {
                        enemy.enemyAttack.CanShoot = false;
                    }

                    ToAlertState();
                }

            }
        }

        private void Chase()
        {

            enemy.meshRendererFlag.material.color = Color.red;
           
            enemy.navMeshAgent.destination = enemy.chaseTarget.position;

            // Dodge cycle: timer grows by frame time; up to 2 s x is -3, after 2 s x is 3, and
            // once timer reaches 4 it resets to 0. At timer 2.5 with DodgeSpeed 1 the enemy moves
            // 3 units per second along its local x axis.
            if (enemy.StoppingDistance == true)
            {
                timer += Time.deltaTime;

                if (timer <= 2)
                {
                    x = -3;
                   
                }
                if (timer > 2)
                {
                    if (timer >= 4)
                    {
                        timer = 0;
                    }
                    x = 3;
                   
                }
                // Facing the target before Translate, which moves in local space, makes the
                // sidestep circle around the target.
                enemy.transform.LookAt(enemy.chaseTarget.transform);
                enemy.transform.Translate(Vector2.right * x * Time.deltaTime * enemy.DodgeSpeed);
            }
            else
            {
                enemy.navMeshAgent.Resume();
            }


            // chaseplayer acts as a sent-once flag: telllocation sets it, so the broadcast repeats
            // only while it stays null.
            if (enemy.chaseplayer == null)
            {
                telllocation(enemy.enemypos, 50);
            }
			
        }

		/// <summary>
		/// Each collider within radius tagged Enemy receives this enemy's chaseTarget as its
		/// chaseTarget and chaseplayer, then changestate moves it to chase with its stopping
		/// distance applied. enemynext keeps the last one found.
		/// </summary>
		void telllocation(Vector3 center, float radius)
		{
			enemy.hitColliders = Physics.OverlapSphere (center, radius);
			int i = 0;
			for (i = 0; i < enemy.hitColliders.Length; i++) {
				if (enemy.hitColliders [i].CompareTag ("Enemy")) {
					enemynext = enemy.hitColliders [i].GetComponent<StatePatternEnemy> ();

					// chaseplayer is only set inside the loop, so if no enemy is in range it stays
					// null and the search repeats next frame.
					enemy.chaseplayer = enemy.chaseTarget;

					enemynext.chaseTarget = enemy.chaseplayer;
					enemynext.chaseplayer = enemy.chaseplayer;
					enemynext.changestate ();

				}
			}
		}
    }
}

/*
 * Runs an enemy's idle behaviour. Each frame UpdateState advances the search timer Lost_Time, then
 * Look decides whether to switch to chase or alert, then Patrol sets the nav mesh destination by
 * enemy type. AI walkers follow waypoints or return to the player's last location, other walkers
 * head straight for the player, standers get no destination, and any other enemy goes to the last
 * location and then back to its origin. Every switch away plays a random voice clip and applies
 * the enemy's stopdistance to the agent before changing currentState.
 */
using UnityEngine;

namespace CompleteProject
{

    public class PatrolState : IEnemyState
    {
        private readonly StatePatternEnemy enemy;
        /// <summary>
        /// Copied from the enemy's i at the end of each Patrol, so a trigger-driven waypoint change
        /// is used one frame later.
        /// </summary>
        int nextWayPoint;
        
      

        public PatrolState(StatePatternEnemy statePatternEnemy)
        {
            enemy = statePatternEnemy;
        }

        public void UpdateState()
        {
            
            // Lost_Time equal to 10 means the search is over and counting stops; otherwise it
            // grows by frame time and snaps to 10 once it reaches searchingDuration, e.g. from 0
            // with the default 4 that takes 4 s.
            if (enemy.Lost_Time != 10)
            { 
            enemy.Lost_Time += Time.deltaTime;
            
            if(enemy.Lost_Time >= enemy.searchingDuration)
            {
                enemy.Lost_Time = 10;
                
            }
        }
            

            Look();
            Patrol();
        }

        public void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.CompareTag("Player"))
            {
                // Only a shooter already in range has CanShoot cleared before the switch.
                if (enemy.enemyAttack.playerInRange == true && enemy.enemyAttack.Shooter == true)
                {
                    enemy.enemyAttack.CanShoot = false;
                }
                ToAlertState();
            }
        }

        public void ToPatrolState()
        {
            
        }

        public void ToAlertState()
        {
            Playaudiofound();
            enemy.navMeshAgent.stoppingDistance = enemy.stopdistance;
            
           enemy.currentState = enemy.alertState;
        }

        public void ToChaseState()
        {
            Playaudiofound();
             enemy.navMeshAgent.stoppingDistance = enemy.stopdistance;
            enemy.currentState = enemy.chaseState;
        }



        public void Playaudiofound()
        {

            
            
                // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1
                // can be picked; an empty array makes index 0 out of range.
                enemy.sourceEnemyConcious.clip = enemy.audioEnemyConcious[Random.Range(0, enemy.audioEnemyConcious.Length)];
            enemy.sourceEnemyConcious.Play();
            
        }
        
        
        private void Look()
        {

            RaycastHit hit;

            // Nothing is checked beyond 75 units, so distant enemies skip sighting and hit
            // handling alike.
            float distance = Vector3.Distance(enemy.transform.position, enemy.player.position);

            if (distance < 75)
            {

                // This ray follows the eyes' current forward, so it only finds a player the enemy
                // already faces.
                if (Physics.Raycast(enemy.eyes.transform.position, enemy.eyes.transform.forward, out hit, enemy.sightRange) && hit.collider.CompareTag("Player"))
                {
                    enemy.chaseTarget = hit.transform;
					enemy.playerLost = false;

                    if (enemy.enemyAttack.Shooter == true)
                    {
                        enemy.enemyAttack.CanShoot = true;
                    }

                    // Each switch out of patrol by sight or hit sets the trigger sphere's radius
                    // to 0.8.
                    enemy.colloider.radius = 0.8f;
                    ToChaseState();

                }

                // Within AlertDistacne (15 by default) the enemy turns toward the player and casts
                // again, so a nearby player is seen from any side unless the ray is blocked; if
                // still unseen, it alerts only once Lost_Time is 10.
                if (distance <= enemy.AlertDistacne)
                {                        
                    enemy.transform.LookAt(enemy.player.transform);
                    
                    if (Physics.Raycast(enemy.eyes.transform.position, enemy.eyes.transform.forward, out hit, enemy.sightRange) && hit.collider.CompareTag("Player"))
                    {
                        enemy.chaseTarget = hit.transform;
                        enemy.playerLost = false;

                        if (enemy.enemyAttack.Shooter == true)
                        {
                            enemy.enemyAttack.CanShoot = true;
                        }

                        enemy.colloider.radius = 0.8f;
                        ToChaseState();
                    }
                    else
                    {
                         if (enemy.Lost_Time == 10)
                        {
                            ToAlertState();
                        }
                    }
                }
            
                 // hitted is consumed here and sends the enemy to alert, but only while within 75
                 // units.
                 if(enemy.hitted == true)
                {
                    enemy.hitted = false;
                    
                    

                    enemy.colloider.radius = 0.8f;
                  ToAlertState();
                }

            }

        }

        private void Patrol()
        {
            enemy.meshRendererFlag.material.color = Color.green;
            ////behaviour of enemys

            if (enemy.Walker)
            {

                if (enemy.AI)
                {
                    // After losing the player, walk to the last known location; within 1 unit
                    // counts as arrived, and the current waypoint becomes the new last location
                    // and the lost flag clears.
                    if (enemy.playerLost)
                    {
                        float distance = Vector3.Distance(enemy.transform.position, enemy.playerLastLocation);

                        if (distance <= 1)
                        {

                            enemy.playerLastLocation = enemy.wayPoints[nextWayPoint].position;
                            enemy.navMeshAgent.destination = enemy.wayPoints[nextWayPoint].position;
                            enemy.playerLost = false;

                        }
                        else
                        {
                            enemy.navMeshAgent.destination = enemy.playerLastLocation;

                        }
                    }
                    else
                    {


                        enemy.navMeshAgent.destination = enemy.wayPoints[nextWayPoint].position;
                    }
                }

                else
                {
                    // Non-AI walkers ignore waypoints and follow the player's position every
                    // frame.
                    enemy.navMeshAgent.destination = enemy.player.position;
                }
            }

           else if (enemy.Stander)
            {

               
            }
            else
            {
                // As for walkers, within 1 unit of the last location counts as arrived.
                if (Vector3.Distance(enemy.transform.position, enemy.playerLastLocation) <= 1)
                {
                    // After reaching the last location these enemies head back to the Origin
                    // recorded in Awake and go to alert.
                    enemy.playerLastLocation = enemy.Origin;
                    enemy.navMeshAgent.destination = enemy.Origin;
                    ToAlertState();
                }
                else
                {
                    enemy.navMeshAgent.destination = enemy.playerLastLocation;
                }

            }
            // Resume lets the agent move again in case it was stopped, so the destination just set
            // is followed.
            enemy.navMeshAgent.Resume();
            nextWayPoint = enemy.i;

        }
    }
}

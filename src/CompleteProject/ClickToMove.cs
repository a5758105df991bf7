using UnityEngine;
using CompleteProject;
using UnityEngine.EventSystems;

namespace CompleteProject
{
    /// <summary>
    /// A ground click walks there. An Enemy or Build click chases and shoots once within weapon
    /// range.
    /// </summary>
    public class ClickToMove : MonoBehaviour
    {
        public float shootDistance = 10f;   //the distance within which the player stops and shoots at the target
        public float shootRate = 0.5f;
        public float touchRadius = 1.0f;     //how large the sphere for touching the terrain will be
        public PlayerShooting shootingScript;
        public int nottouch = 0;

        private Animator anim;
        private UnityEngine.AI.NavMeshAgent navMeshAgent;
        public Transform targetedEnemy;     //used to keep track of an enemy if it has been targeted if target is not null
        public GameObject ObjtargetedEnemy;

        public GameObject Gun;
        public Transform targetedWay;       //used to keep track of the terrain if the move point is clicked on terrain instead of enemy
        Ray shootRay;                           //used for terrain detection
        RaycastHit shootHit;                    //used for terrain detection
        bool walking;                           //bool for setting animations
        bool enemyClicked = false;          //set to true if the place that was touched contained an enemy, false if not

        private float nextFire;                    //the time when the player can next fire
        public Vector3 sp;                  //used to keep track of the exact position that was touched (terrain)

        public GameObject target;
        public bool shootnow;               //set when the ground is clicked while an enemy is targeted, so the player keeps shooting while moving
        public PlayerShooting playerShotting;
        private float playerSpeed;

        public float Dist;
        public float distance;

        Vector3 _lookAtTarget;

        PlayerHealth scriptHealth;
        ObjectiveMultiple scriptmultipleObjective;
        GameObject objectiveMultiple;


        /// <summary>
        /// Needs active scene objects named Objectives, with ObjectiveMultiple, and Player, with
        /// PlayerHealth.
        /// </summary>
        void Awake()
        {
            anim = GetComponent<Animator>();
            navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            objectiveMultiple = GameObject.Find("Objectives");
            scriptmultipleObjective = objectiveMultiple.GetComponent<ObjectiveMultiple>();
            scriptHealth = GameObject.Find("Player").GetComponent<PlayerHealth>();
        }

        void Start()
        {
            playerSpeed = SaveGame.loadlevelupgrades("Speed");
            // Adds the upgrade to the agent's set speed. upgradedSpeed rebases on originalSpeed so
            // repeat upgrades do not stack.
            navMeshAgent.speed = navMeshAgent.speed + playerSpeed;
        }

        public void upgradedSpeed()
        {
            playerSpeed = SaveGame.loadlevelupgrades("Speed");
            navMeshAgent.speed = scriptHealth.originalSpeed + playerSpeed;
        }

        bool Checkobstacles()       //will be true if the raycast towards the targeted enemy hits an enemy or building
        {


            RaycastHit hit;


            if (Physics.Raycast(transform.position, targetedEnemy.transform.position, out hit, 100))
            {
                if (hit.collider.CompareTag("Enemy") || hit.collider.CompareTag("Build"))
                {
                    return true;
                }

                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        void Update()
        {
            Ray shootRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit shootHit;
            // Clicks over UI elements never move or target.
            if (Input.GetButtonDown("Fire1") && !EventSystem.current.IsPointerOverGameObject())
            {
                if (Physics.Raycast(shootRay, out shootHit, 100))
                {
                    // Range is refreshed on each click, so a weapon change takes effect on the
                    // next chase.
                    shootDistance = playerShotting.currentRange;
                    targetedWay = shootHit.transform;

                    if (shootHit.collider.CompareTag("Enemy") || shootHit.collider.CompareTag("Build"))
                    {
                        targetedEnemy = shootHit.transform;
                       
                          ObjtargetedEnemy = targetedEnemy.gameObject;
                        enemyClicked = true;
                        shootnow = false;
                      

                    }
                    else
                    {
                        // A ground click while a target is held switches to shooting on the move.
                        // shootnow stays set until an enemy is clicked.
                        if ( targetedEnemy != null && enemyClicked == true)
                        {
                            enemyClicked = false;
                            navMeshAgent.destination = shootHit.point;
                            shootnow = true;
                           

                        }

                    }

                        navMeshAgent.destination = shootHit.point;
                        navMeshAgent.Resume();
                        walking = true;
                        enemyClicked = false;

                        sp = navMeshAgent.destination;
                        // enemyClicked was just cleared for every hit. This sphere check at the
                        // hit point sets it back when an Enemy or Build collider lies within
                        // touchRadius, so a direct click on a target also relies on it.
                        ExplosionDamage(sp, touchRadius);

                }
            }

           

            // Both handlers can run in one frame when a ground click near a target flags it while
            // shootnow is still set.
            if (enemyClicked == true)   
            {
                MoveAndShoot();     //handles movement and animation towards a tagged enemy
            }

            if(shootnow == true)           //handles player attacking while moving
            {
                MoveWhileShoot();
            }

            // walking stays true only while the agent has a path and a nonzero velocity.
            if (navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance)
            {
                if (!navMeshAgent.hasPath || Mathf.Abs(navMeshAgent.velocity.sqrMagnitude) < float.Epsilon)
                    walking = false;
            }
            else if (!navMeshAgent.hasPath || Mathf.Abs(navMeshAgent.velocity.sqrMagnitude) < float.Epsilon)
                walking = false;
            else
                walking = true;

            // One-shot stop request. Setting nottouch to 1 halts the agent for this frame and
            // resets the flag.
            if(nottouch == 1)
            {
                walking = false;
                navMeshAgent.Stop();
                nottouch = 0;
            }

            anim.SetBool("IsWalking", walking);
        }

        /// <summary>
        /// Also stores distance for the range check in FireBullets. With Dist left at 0, every
        /// target is dropped on the first check.
        /// </summary>
        void checkDistance()
        {
            distance = Vector3.Distance(targetedEnemy.transform.position, transform.position);
            
            if (distance >= Dist)
            {
                targetedEnemy = null;

               
            }
        }

        //used to determine if there is an enemy where we clicked the ground
        void ExplosionDamage(Vector3 center, float radius)      
        {
            Collider[] hitColliders = Physics.OverlapSphere(center, radius);
            int i = 0;
            //check if the colliders are enemies and go through that check untill there are no enemies left in the sphere of size radius around the clicked point where the ray hit the floor
            while (i < hitColliders.Length)
            {
                if (hitColliders[i].CompareTag("Enemy") || hitColliders[i].CompareTag("Build"))
                {
                    Debug.Log("hit");

                    targetedEnemy = hitColliders[i].transform;
                    ObjtargetedEnemy = targetedEnemy.gameObject;
                    enemyClicked = true;
                    return;
                }
                i++;
            }
        }


        //code for moving towards a targeted enemy
        void MoveAndShoot()     
        {
         
            // Unity objects that were destroyed compare equal to null here.
            if (targetedEnemy == null)       //targeted enemy is destroyed
            {

                return;
            }

            checkDistance();

            // checkDistance may have just cleared the target.
            if (targetedEnemy == null)
            {
                return;
            }

            // A deactivated target counts as gone.
            if (!ObjtargetedEnemy.activeSelf)
            {
                targetedEnemy = null;
                return;
            }

            navMeshAgent.destination = targetedEnemy.position;


            if (navMeshAgent.remainingDistance >= shootDistance)
            {
                navMeshAgent.Resume();
                walking = true;
            }

            // At exactly shootDistance both blocks run, and the agent ends stopped.
            if (navMeshAgent.remainingDistance <= shootDistance)
            {
                
                transform.LookAt(targetedEnemy);

                if (Time.time > nextFire)
                {
                    // Gates the fire rate, e.g. currentRate 0.5 allows a shot no sooner than 0.5 s
                    // after the last.
                    nextFire = Time.time + playerShotting.currentRate;

                    FireBullets();
                }

                navMeshAgent.Stop();
                walking = false;
            }

        }

        //code for attacking an enemy the player has targeted while simultaneously moving towards said enemy
        void MoveWhileShoot()       
        {
           
            if (targetedEnemy == null)
            {

                // With no target, the collider radius follows range, e.g. range 20 gives 20/5 + 5
                // = 9.
                playerShotting.player_collider.radius = shootingScript.currentRange / 5 + 5;
               
                return;
            }
          
            checkDistance();

            if (targetedEnemy == null)
            {
                return;
            }

            if (!ObjtargetedEnemy.activeSelf)
            {
                targetedEnemy = null;
                return;
            }

            // The agent is never stopped here. It keeps heading to the clicked ground point while
            // firing.
            if (navMeshAgent.remainingDistance >= shootDistance)
            {
                navMeshAgent.Resume();
                walking = true;
            }

              transform.LookAt(targetedEnemy);

                if (Time.time > nextFire)
                {
                    nextFire = Time.time + playerShotting.currentRate;

                   FireBullets();
                }

           
        }

        /// <summary>
        /// Needs at least one round for the current weapon type. An empty weapon or a target out of
        /// range clears the target and ends the chase.
        /// </summary>
        void FireBullets()
        {
            
            if(shootingScript.Ammo[shootingScript.WeaponType] >= 1)
            {
               
                if (shootingScript.currentRange >= distance)
                {
                    shootingScript.FireWeapons(targetedEnemy);
                }
                else
                { 
                targetedEnemy = null;
                }
                
                
            }
            else
            {
                scriptmultipleObjective.noAmmo("No Bullets");
                targetedEnemy = null;
               
            }
        }

        /// <summary>
        /// Shows the hint and drops the target so firing stops.
        /// </summary>
        public void WeaponUnEffective()
        {
            scriptmultipleObjective.noAmmo("Change Weapon");
            targetedEnemy = null;
        }

        public void WeaponNotPowerfull(string levelText)
        {
            scriptmultipleObjective.noAmmo("Upgrade Weapon to LEVEL " + levelText);
            targetedEnemy = null;
        }
    }
}

/*
 * Pools three kinds of enemy (walking, running and shooting) and releases them on timers at spawn
 * points chosen by the current objective. Awake fills each enabled pool with inactive instances of
 * random prefabs. changeobjective then loads the spawn counts for that objective, shows its
 * waypoint and starts one repeating timer per enabled kind. On each tick a spawnenemy method takes
 * an inactive instance from its pool into the shared obj field, GetEnemy places and activates it,
 * and the kind's remaining count drops by one until zero stops that timer. FixedUpdate also pins
 * the player's health at -27 once it reaches zero, the value GameOverManager watches.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace CompleteProject
{
    public class EnemyManager : MonoBehaviour
    {
        public int[] min_stopping_Distance;
        public PlayerHealth playerHealth;       // Reference to the player's health.
        public GameObject[] enemyWalk;         // The enemy prefab to be spawned.
        public GameObject[] enemyRun;
        public GameObject[] enemyShoot;

        /// <summary>
        /// Objective waypoints; EnableWay leaves only the one at enabled_Waypoint active.
        /// </summary>
        public GameObject[] Waypoints;
        public int enabled_Waypoint;
        public bool autoSpawn;
        /// <summary>
        /// sel holds the last pool slot a Get method examined. obj holds the instance the current
        /// spawnenemy call hands to GetEnemy, so GetEnemy must only run right after one of the Get
        /// methods fills it.
        /// </summary>
        GameObject sel;
        GameObject obj;

        public List<GameObject> ListenemyWalk;
        public List<GameObject> ListenemyRun;
        public List<GameObject> ListenemyShoot;

        private int currentEnemyWalk;          // current index
        private int currentEnemyRun;
        private int currentEnemyShoot;

        /// <summary>
        /// Remaining number of walk spawns for the current objective. It also sizes the walk pool
        /// in Awake before changeobjective overwrites it, and zero cancels the walk timer on its
        /// next tick.
        /// </summary>
        public int SpawnLimitWalk;              // limit
        public int SpawnLimitRun;
        public int SpawnLimitShoot;

        public int SpawnLimitWalkoriginal;
        public int SpawnLimitRunoriginal;
        public int SpawnLimitShootoriginal;

        public bool enemywalkcheck;
        public bool enemyRuncheck;
        public bool enemyShootcheck;

        /// <summary>
        /// When true, a Get method that finds no inactive instance creates a new one and adds it to
        /// its pool; when false it returns null.
        /// </summary>
        public bool willGrow;                       // to grow or not

        /// <summary>
        /// Bounds for Spawn's index into SpawnArea0. Random.Range on ints excludes the upper bound,
        /// so with 2 and 5 the index is 2, 3 or 4.
        /// </summary>
        public int arealowerlimit;
        public int areaupperlimit;
        public Transform[] SpawnArea0;         // An array of Transforms that spawn points
        /// <summary>
        /// Each limitSpawnArea array needs at least three entries, the walk, run and shoot counts
        /// in that order, which changeobjective reads for its objective.
        /// </summary>
        public int[] limitSpawnArea0;
        public Transform[] SpawnArea1;
        public int[] limitSpawnArea1;
        public Transform[] SpawnArea2;
        public int[] limitSpawnArea2;
        public Transform[] SpawnArea3;
        public int[] limitSpawnArea3;
        public Transform[] SpawnArea4;
        public int[] limitSpawnArea4;
        public Transform[] SpawnArea5;
        public int[] limitSpawnArea5;
        public Transform[] SpawnAreaCustom;
        public int[] limitSpawnAreaCustom;
        /// <summary>
        /// Chooses which array GetEnemy draws from: 0 to 5 map to SpawnArea0 to SpawnArea5, and 6
        /// maps to SpawnAreaCustom.
        /// </summary>
        public int ObjectiveIndex;

        /// <summary>
        /// Static, so every EnemyManager shares it; Start resets it to 15, and each Spawn call that
        /// instantiates takes one off.
        /// </summary>
        public static int time = 15;

        private int spawnPointIndex;        // Index used to assign spawn point to each enemy properly
        public int Level = 1;               // enemy parameter
        public float spawnTime = 3f;
        public int SpawnLimit = 15;


        void Awake()
        {
            // Set up the reference.
            playerHealth = GameObject.Find("Player").GetComponent<PlayerHealth>();
            ListenemyWalk = new List<GameObject>();
            ListenemyRun = new List<GameObject>();
            ListenemyShoot = new List<GameObject>();

            // The loop runs from 0 through SpawnLimitWalk inclusive, so a limit of 5 builds 6
            // inactive instances, each picked at random from the enemyWalk prefabs.
            if (enemywalkcheck)
            {
                for (int i = 0; i <= SpawnLimitWalk; i++)
                {
                    GameObject obj = Instantiate(enemyWalk[Random.Range(0, enemyWalk.Length)]);
                    obj.SetActive(false);
                    ListenemyWalk.Add(obj);
                }
            }


            if (enemyRuncheck)
            {
                for (int i = 0; i <= SpawnLimitRun; i++)
                {
                    GameObject obj = Instantiate(enemyRun[Random.Range(0, enemyRun.Length)]);
                    obj.SetActive(false);
                    ListenemyRun.Add(obj);
                }
            }

            if (enemyShootcheck)
            {
                for (int i = 0; i <= SpawnLimitShoot; i++)
                {
                    GameObject obj = Instantiate(enemyShoot[Random.Range(0, enemyShoot.Length)]);
                    obj.SetActive(false);
                    ListenemyShoot.Add(obj);
                }
            }
        }


        void Start()
        {
            if (autoSpawn)
            {
                // Objective 0 loads limitSpawnArea0 and starts the timers; Level keeps its
                // inspector value.
                changeobjective(0, Level);
            }
            time = 15;
        }


        void FixedUpdate()
        {
            // GameOverManager triggers its GameOver animation when health is -27 or below, so any
            // non-positive health is forced to that value on every physics step.
            if (playerHealth.currentHealth <= 0f)
            {
                playerHealth.currentHealth = -27;
            }
        }

        /// <summary>
        /// Finds a free instance in two passes: first up to Count random probes, which may repeat
        /// slots, then an ordered scan that finds an inactive one whenever one exists. Example:
        /// with 10 instances and one free, the random probes can miss it, but the scan returns it.
        /// </summary>
        public GameObject Getenemywalk()
        {
            //search random enemy walk object
            for (int i = 0; i < ListenemyWalk.Count; i++)
            {
                sel = ListenemyWalk[Random.Range(0, ListenemyWalk.Count)];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }

            for (int i = 0; i < ListenemyWalk.Count; i++)       // do same search again one by one
            {
                sel = ListenemyWalk[i];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }


            //no enemy walk sleeping create new
            if (willGrow)
            {
                // The new instance starts inactive like pooled ones, so GetEnemy can position it
                // before activating it.
                GameObject obj = Instantiate(enemyWalk[Random.Range(0, enemyWalk.Length)]);
                ListenemyWalk.Add(obj);
                obj.SetActive(false);
                return obj;
            }
            // Null means the pool is exhausted and growth is off; the spawner then skips its tick.
            return null;
        }

        /// <summary>
        /// Same two-pass search and growth as Getenemywalk, over the run pool and run prefabs.
        /// </summary>
        public GameObject Getenemyrun()
        {
            //search random enemy run object
            for (int i = 0; i < ListenemyRun.Count; i++)
            {
                sel = ListenemyRun[Random.Range(0, ListenemyRun.Count)];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }

            for (int i = 0; i < ListenemyRun.Count; i++)
            {
                sel = ListenemyRun[i];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }


            //no enemy run sleeping create new
            if (willGrow)
            {
                GameObject obj = Instantiate(enemyRun[Random.Range(0, enemyRun.Length)]);
                obj.SetActive(false);
                ListenemyRun.Add(obj);
                return obj;
            }
            return null;
        }

        /// <summary>
        /// Shoot-pool counterpart of Getenemywalk.
        /// </summary>
        public GameObject Getenemyshoot()
        {
            //search random enemy Shoot object
            for (int i = 0; i < ListenemyShoot.Count; i++)
            {
                sel = ListenemyShoot[Random.Range(0, ListenemyShoot.Count)];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }

            for (int i = 0; i < ListenemyShoot.Count; i++)
            {
                sel = ListenemyShoot[i];
                if (!sel.activeInHierarchy)
                {
                    return sel;
                }
            }


            //no enemy Shoot sleeping create new
            if (willGrow)
            {
                GameObject obj = Instantiate(enemyShoot[Random.Range(0, enemyShoot.Length)]);
                obj.SetActive(false);
                ListenemyShoot.Add(obj);
                return obj;
            }
            return null;
        }
        /// <summary>
        /// Called by the repeating timer that changeobjective starts. Example: with a limit of 3,
        /// three ticks each spawn one enemy, and the fourth tick finds zero and cancels the timer.
        /// </summary>
        public void spawnenemyWalk()
        {
            if (SpawnLimitWalk == 0)
            {
                // Only this timer stops; the component stays enabled, so FixedUpdate still turns
                // the player's death into the game-over value.
                CancelInvoke("spawnenemyWalk");
                return;
            }

            obj = Getenemywalk();
            // A full pool that may not grow skips this tick without counting it.
            if (obj == null) return;
            GetEnemy();

            SpawnLimitWalk = SpawnLimitWalk - 1;
        }

        public void spawnenemyRun()
        {
            if (SpawnLimitRun == 0)
            {
                CancelInvoke("spawnenemyRun");
                return;
            }

            obj = Getenemyrun();
            if (obj == null) return;
            GetEnemy();

            SpawnLimitRun = SpawnLimitRun - 1;
        }

        public void spawnenemyShoot()
        {
            if (SpawnLimitShoot == 0)
            {
                CancelInvoke("spawnenemyShoot");
                return;
            }

            obj = Getenemyshoot();
            if (obj == null) return;
            GetEnemy();
            SpawnLimitShoot = SpawnLimitShoot - 1;
        }

        /// <summary>
        /// Places obj at a random point of the area that ObjectiveIndex selects; an index outside 0
        /// to 6 leaves its position and rotation as they were. The chosen area must not be empty,
        /// since Random.Range(0, 0) returns 0 and indexing an empty array throws.
        /// </summary>
        public void GetEnemy()
        {
            if (ObjectiveIndex == 0)
            {
                spawnPointIndex = Random.Range(0, SpawnArea0.Length);
                obj.transform.position = SpawnArea0[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea0[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 1)
            {
                spawnPointIndex = Random.Range(0, SpawnArea1.Length);
                obj.transform.position = SpawnArea1[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea1[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 2)
            {
                spawnPointIndex = Random.Range(0, SpawnArea2.Length);
                obj.transform.position = SpawnArea2[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea2[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 3)
            {
                spawnPointIndex = Random.Range(0, SpawnArea3.Length);
                obj.transform.position = SpawnArea3[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea3[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 4)
            {
                spawnPointIndex = Random.Range(0, SpawnArea4.Length);
                obj.transform.position = SpawnArea4[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea4[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 5)
            {
                spawnPointIndex = Random.Range(0, SpawnArea5.Length);
                obj.transform.position = SpawnArea5[spawnPointIndex].position;
                obj.transform.rotation = SpawnArea5[spawnPointIndex].rotation;
            }
            if (ObjectiveIndex == 6)
            {
                spawnPointIndex = Random.Range(0, SpawnAreaCustom.Length);
                obj.transform.position = SpawnAreaCustom[spawnPointIndex].position;
                obj.transform.rotation = SpawnAreaCustom[spawnPointIndex].rotation;
            }
            // Parenting happens before activation, so the enemy appears already under this object.
            obj.transform.parent = transform;
            obj.SetActive(true);
        }
        /// <summary>
        /// Only sets the counters; running timers are not restarted here.
        /// </summary>
        public void changespawnlimit(int walk, int run, int shoot)
        {
            SpawnLimitRun = run;
            SpawnLimitWalk = walk;
            SpawnLimitShoot = shoot;
        }

        /// <summary>
        /// Activates the chosen waypoint first, then deactivates every other index; Now must be a
        /// valid Waypoints index.
        /// </summary>
        private void EnableWay(int Now)
        {
            enabled_Waypoint = Now;
            Waypoints[Now].SetActive(true);
            for (int i = 0; i < Waypoints.Length; i++)
            {
                if (i != Now)
                {
                    Waypoints[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Cancelling all three timers first stops a repeated call from stacking duplicate
        /// schedules. A curn outside 0 to 6 keeps the current waypoint and limits but still
        /// restarts the timers. The first spawn comes spawnTime seconds after the call, then one
        /// every spawnTime seconds.
        /// </summary>
        public void changeobjective(int curn, int c_enemy_level)
        {
            CancelInvoke("spawnenemyWalk");
            CancelInvoke("spawnenemyRun");
            CancelInvoke("spawnenemyShoot");
            Level = c_enemy_level;
            if (curn >= 0)
            {
                if (curn == 0)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea0[0], limitSpawnArea0[1], limitSpawnArea0[2]);
                }
                if (curn == 1)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea1[0], limitSpawnArea1[1], limitSpawnArea1[2]);
                }
                if (curn == 2)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea2[0], limitSpawnArea2[1], limitSpawnArea2[2]);
                }
                if (curn == 3)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea3[0], limitSpawnArea3[1], limitSpawnArea3[2]);
                }
                if (curn == 4)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea4[0], limitSpawnArea4[1], limitSpawnArea4[2]);
                }
                if (curn == 5)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnArea5[0], limitSpawnArea5[1], limitSpawnArea5[2]);
                }
                if (curn == 6)
                {
                    EnableWay(curn);
                    changespawnlimit(limitSpawnAreaCustom[0], limitSpawnAreaCustom[1], limitSpawnAreaCustom[2]);
                }
            }

            if (enemywalkcheck)
            {
                InvokeRepeating("spawnenemyWalk", spawnTime, spawnTime);
            }

            if (enemyRuncheck)
            {
                InvokeRepeating("spawnenemyRun", spawnTime, spawnTime);
            }

            if (enemyShootcheck)
            {
                InvokeRepeating("spawnenemyShoot", spawnTime, spawnTime);
            }
            // Assigned after the timers start; their first tick comes later, so GetEnemy already
            // sees the new index.
            ObjectiveIndex = curn;
        }

        /// <summary>
        /// Fills the three counts that objective 6 uses; they take effect on the next
        /// changeobjective(6, ...) call, and limitSpawnAreaCustom must already hold at least three
        /// entries.
        /// </summary>
        public void Customvalues_Set(int a, int b, int c)
        {
            limitSpawnAreaCustom[0] = a;
            limitSpawnAreaCustom[1] = b;
            limitSpawnAreaCustom[2] = c;
        }

        /// <summary>
        /// While time is at least 1 and the player lives, this creates a fresh enemyRun[0]
        /// instance, outside the pools, at a SpawnArea0 point between arealowerlimit and
        /// areaupperlimit.
        /// </summary>
        void Spawn()
        {
            if (SpawnLimit == 0)
            {
                CancelInvoke("Spawn");
                this.enabled = false;
            }

            if (time >= 1)
            {
                // If the player has no health left...

                if (playerHealth.currentHealth <= 0f)
                {
                    CancelInvoke("Spawn");
                    return;
                }


                // ... instantiate a random enemy
                // Find a random index between the lower and upper area limits
                spawnPointIndex = Random.Range(arealowerlimit, areaupperlimit);


                Instantiate(enemyRun[0], SpawnArea0[spawnPointIndex].position, SpawnArea0[spawnPointIndex].rotation);
                SpawnLimit = SpawnLimit - 1;
                time = time - 1;
            }
        }

    }
}

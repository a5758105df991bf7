/*
 * Hosts an enemy's state machine and the data its states share. Awake creates one chase, alert and
 * patrol state bound to this object and caches the player, agent, health and attack components;
 * Start picks a random stopping distance and begins in patrol. Each Update records the position
 * and delegates to currentState, while trigger contacts advance the waypoint index and are passed
 * to the current state. Enabling copies waypoints from the EnemyManager's active set, and
 * disabling an already spawned enemy resets it to patrol so a reused enemy starts over.
 */
using UnityEngine;

namespace CompleteProject
{

    public class StatePatternEnemy : MonoBehaviour
    {
        public float In_patrol_For;

        public float In_chase_For;

        public float In_Alert_For;

        public bool AI;
        
        public bool Walker;
        
        public bool Stander;

        public bool Zombie;

        public float DodgeSpeed = 1;
        

        /// <summary>
        /// Set by the states when the player is seen, or by another enemy passing its target on;
        /// ChaseState aims and steers toward it.
        /// </summary>
        [HideInInspector] public Transform chaseTarget;

        [HideInInspector] public IEnemyState currentState;

        [HideInInspector] public ChaseState chaseState;

        [HideInInspector] public AlertState alertState;

        [HideInInspector] public PatrolState patrolState;


        [HideInInspector] public UnityEngine.AI.NavMeshAgent navMeshAgent;

        [HideInInspector] public EnemyHealth enemyHealth;

        [HideInInspector] public EnemyAttack enemyAttack;

        [HideInInspector] public EnemyManager enemyManager;


        /// <summary>
        /// Read and cleared by PatrolState.Look, which turns a hit into an alert.
        /// </summary>
        public bool hitted = false;


        /// <summary>
        /// Filled element by element in SetWayPoints; i indexes it.
        /// </summary>
        public Transform[] wayPoints;

        public Transform player;

        public Transform eyes;

        public MeshRenderer meshRendererFlag;


        private Waypoints way;
        public GameObject wap;

			/// <summary>
			/// Current waypoint index; each Respawn-tagged trigger advances it, wrapping to 0.
			/// </summary>
			public int i;

			/// <summary>
			/// Non-null once this enemy has broadcast its target, which stops ChaseState from
			/// broadcasting again.
			/// </summary>
			public Transform chaseplayer;

		public Vector3 playerLastLocation;

		public Vector3 OriginLocation;
        
        public Vector3 Origin;
        
        public bool StoppingDistance;
        
        public float stopdistance;
        
        public float shootdistance;

		public bool Chasing;
		public bool looking;
		public Collider[] hitColliders;
		public Vector3 enemypos;

   public  bool playerLost;

    public float searchingTurnSpeed = 120f;  
    public float searchingDuration = 4f;     
    /// <summary>
    /// Starts at 10, the value PatrolState reads as "search over".
    /// </summary>
    public float Lost_Time = 10f;             
    public float sightRange = 20f;
    public float AlertDistacne = 15f;

    /// <summary>
    /// Added to the chase target's position so the sight ray aims half a unit higher.
    /// </summary>
    public Vector3 offset = new Vector3(0, 0.5f, 0);

        
        public SphereCollider colloider;

        public AudioSource sourceEnemyConcious;
        public AudioClip[] audioEnemyConcious;

      public int min_StopDistance;

      bool Do_Update = true;
        float Update_Time = 0;

        

        private void Awake()
        {
            chaseState = new ChaseState(this);
            alertState = new AlertState(this);
            patrolState = new PatrolState(this);

            player = GameObject.FindGameObjectWithTag("Player").transform;

            navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
            enemyHealth = GetComponent<EnemyHealth>();
            enemyAttack = GetComponent<EnemyAttack>();

            Origin = transform.position;

            shootdistance = enemyAttack.shootdistance;

            
        }


        void SetWayPoints()
        {
            // The manager is found by object name on each enable; enabled_Waypoint picks which
            // waypoint set is copied.
            enemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();

            wap = enemyManager.Waypoints[enemyManager.enabled_Waypoint];

            way = wap.GetComponent<Waypoints>();

            // Copies into the existing array, so wayPoints needs room for every entry of
            // wayPointsall; any extra slots keep their earlier values.
            for (int i = 0; i < way.wayPointsall.Length; i++)
            {
                wayPoints[i] = way.wayPointsall[i];
            }
        }

        void OnEnable()
        {
            SetWayPoints();

             // Awake has already run, so enemyHealth is set; only an enemy spawned before is sent
             // to waypoint i here.
             if (enemyHealth.alreadyspawned == true)
             {

            navMeshAgent.destination = wayPoints[i].position;

             }
            
        }

        void OnDisable()
        {
            if (enemyHealth.alreadyspawned == true)
            {

                // Clears chase data so a reused enemy patrols from waypoint i with stopping
                // distance 0 and no pending hit.
                playerLastLocation = wayPoints[i].position;
                playerLost = false;
                navMeshAgent.stoppingDistance = 0f;
                currentState = patrolState;
                hitted = false;

                Debug.Log("reseted because respawmed");

            }
        }




        void Start()
        {

           

            if(Zombie == false)
            {
                // Reads the agent's Inspector stopping distance before it is zeroed below; float
                // Random.Range includes both ends, e.g. 2 and 6 give a value in [2, 6]. States
                // restore it from stopdistance when switching to chase or alert.
                stopdistance = Random.Range(min_StopDistance, navMeshAgent.stoppingDistance);
            }
            else
            {
                stopdistance = 0 ;
            }
            
            navMeshAgent.stoppingDistance = 0;

            // colloider is fetched here, after Awake, so states can first use it from the first
            // Update.
            colloider = GetComponent<SphereCollider>();
            currentState = patrolState;
        }



        private void Update()
        {
            enemypos = transform.position;
            currentState.UpdateState();
        }

        /// <summary>
        /// Cycles Do_Update: true up to 3, false above 3 up to 6, and Update_Time resets to 0 above
        /// 6; Update_Time is not advanced here.
        /// </summary>
        void Call_Update_To_Be_Late(){
            if (Update_Time <= 3){

            Do_Update = true;
            }

            if (Update_Time > 3 && Update_Time <= 6){

                Do_Update = false;
            }

            if(Update_Time > 6){
                Update_Time = 0; 
            }
        }


        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Respawn")
            {
                // Modulo wraps the index: with 4 waypoints, i goes from 3 to 0.
                i = (i + 1) % wayPoints.Length;

            }

            // The current state handles its own contacts, e.g. patrol turns to alert on the player.
            currentState.OnTriggerEnter(other);
        }

		/// <summary>
		/// Called by another enemy's ChaseState to pull this one into chase, restoring its stopping
		/// distance and letting shooters fire.
		/// </summary>
		public void changestate()
		{
			
			if(enemyAttack.Shooter==true){
				enemyAttack.CanShoot = true;
			}
			navMeshAgent.stoppingDistance = stopdistance;
			
			currentState = chaseState;
		}

    }
}

/*
 * Runs a tutorial as a chain of objectives keyed by currentobjective. When the player enters this
 * object's trigger, triggerpdate sets up the current step: it hides this object's renderer,
 * activates that step's enemies, bullet pickups or enemy manager, and shows instructions. Update
 * checks each step's goal, then shows a success message, advances currentobjective and activates
 * the next objective object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject {
    public class triggertuto : MonoBehaviour
    {
        /// <summary>
        /// Enemy needs at least three entries and Bullets at least five, since both are indexed
        /// directly.
        /// </summary>
        public GameObject[] Enemy, Bullets;
        public GameObject objective1;
        public GameObject objective2;
        public GameObject objective3;
        public GameObject objective4;
        public GameObject notification;
        public GameObject player;
        public GameObject waytuto;
        public GameObject wayMain;
        public GameObject enemymanager;
        public int nextobjective = 1;
        /// <summary>
        /// Runs from 1 to 4; step 4 has no setup or goal check here, so the chain stops there.
        /// </summary>
        public int currentobjective = 1;

        public GameObject[] objective;
        public Text details;
        public Text Score;
        Animator noti;
        ClickToMove move;
        private EnemyManager enemyManagerscript;

        private string sco;
        public bool finished;
        private Renderer meshrend;

        /// <summary>
        /// Caches the notification's Animator, this object's Renderer, the player's ClickToMove and
        /// the EnemyManager, then shows the opening message.
        /// </summary>
        void Start()
        {
            noti = notification.GetComponent<Animator>();
            meshrend = GetComponent<Renderer>();
            move = player.GetComponent<ClickToMove>();
            enemyManagerscript = enemymanager.GetComponent<EnemyManager>();
            noti.SetTrigger("showmsg");
            Debug.Log("Current Objective = "+currentobjective);
            Debug.Log("NextObjective = " + nextobjective);

        }
        /// <summary>
        /// Runs on every player entry; no branch changes currentobjective, so at most one runs, and
        /// re-entering repeats that step's setup.
        /// </summary>
        public void triggerpdate()
        {
            if (currentobjective == 1)
            {
               
                // Step 1 switches the active guide from the tutorial path to the main one; step 2
                // switches it back.
                wayMain.SetActive(true);
                waytuto.SetActive(false);
                meshrend.enabled = false;
                Enemy[0].SetActive(true);
                Enemy[1].SetActive(true);
                Enemy[2].SetActive(true);

             
                details.text = "Your Goal Is To Kill All Three Enemies To Do So Click Or Touch On Any Of The Three Enemies And Repeat That For Other Enemies";
                noti.SetTrigger("showmsg");
            }
            if (currentobjective == 2)
            {
                meshrend.enabled = false;
                // Activates Bullets[0] through Bullets[4], though the step 2 goal watches only
                // Bullets[0].
                for (int i = 0; i <= 4; i++)
                      
                {
                    Bullets[i].SetActive(true);
                }
               
                wayMain.SetActive(false);
                waytuto.SetActive(true);

                details.text = "To Refill Bullets You Must Take The Bullet Box Scattered Across The Game Area , They Are usually a blue colered box Take one bye moving over it to refill your bullets. ";
                noti.SetTrigger("showmsg");
            }

            if (currentobjective == 3)
            {
                meshrend.enabled = false;
                // Step 3 enables the enemy manager and passes (0, 1) to its changeobjective.
                enemymanager.SetActive(true);
                details.text = "Now More Enemies Will Emerge. Kill Them To Continue , Your Health Wont Go Down Easily But Be Carefull , You Can Shoot An enemy only if it is in a certain range not to close not to far";
                enemyManagerscript.changeobjective(0, 1);
                noti.SetTrigger("showmsg");
            }


        }

        // Update is called once per frame
        void Update()
        {
            // Fires once all three enemies are gone: destroyed, or killed and put away by
            // EnemyHealth. The checks run in sequence, so if the next goal already holds, a step
            // can advance twice in one frame.
            if (currentobjective == 1 && (Gone(Enemy[0]) && Gone(Enemy[1]) && Gone(Enemy[2])))
            {
                details.text = "Oh So you have learned How to Kill , Ok Take a look At your bullets , Goto next objective to continue ";
                noti.SetTrigger("showmsg");
                currentobjective++;
                objective2.SetActive(true);
            }
            // A destroyed Unity object compares equal to null, so destroying Bullets[0] completes
            // step 2.
            if(currentobjective==2 && (Bullets[0]==null)){
                details.text = "Good You Now know how to refill the bullets , Go and search for some more bullet box or goto next objective tpoo continue ";
                noti.SetTrigger("showmsg");
                currentobjective++;
                objective3.SetActive(true);
            }

            // ScoreManager.score is static and shared, so points from earlier steps count toward
            // the 200.
            if(currentobjective==3 && ScoreManager.score>=200){
                details.text = "Congrats you Have Eliminated the Danger And successfully Completed the Basic Tutorial, Get Ready For The Very First Mission , Now kill remaining enemies or Goto Next Objective To Continue ";
                noti.SetTrigger("showmsg");
                currentobjective++;
                objective4.SetActive(true);
            }


        }

        /// <summary>
        /// Inactive alone is not enough: alreadyspawned, set by EnemyHealth's Death, separates a
        /// killed enemy from one step 1 has not yet activated.
        /// </summary>
        bool Gone(GameObject enemy)
        {
            return enemy == null || (!enemy.activeSelf && enemy.GetComponent<EnemyHealth>().alreadyspawned);
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.tag=="Player")
            {
                triggerpdate();

            }
        }
        /// <summary>
        /// Hides the notification and sets nottouch to 1 on the player's ClickToMove.
        /// </summary>
        public void clickked()
        {
            noti.SetTrigger("hidemsg");
            move.nottouch = 1;
        }

    }


}

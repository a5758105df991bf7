/*
 * Times a survival objective and completes its ObjectiveMultiple slot once the elapsed time
 * reaches timetoSurvive. Each frame until then, Update adds frame time to totalTime and runs the
 * check. Completion marks the slot, reports through the final or normal completion method, and
 * stops further updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class ObjectiveSurvive : MonoBehaviour
    {

        public float timetoSurvive;
        public float totalTime;
        public int indexOfGameobjectonMultipleObjectiveSctipt;
        public int Objectivelevel;
        public bool isFinalObjective;
        public string Finalobjectivetext;
        bool missionCompleted;
        public bool PartOfMultipleObject;
        public GameObject ObjCompletemultiple;

        private GameObject objecTives;
        private ObjectiveMultiple scriptobjectives;
        private ObjectiveCompleteMultiple scriptobjcompMultiple;
        private  Text TimeCount;
       
        private float tempTotalTime;

        // Use this for initialization
        void Awake()
        {


            objecTives = GameObject.Find("Objectives");
            scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();
            // Throws in Awake if no object named SurviveText exists or it has no Text component.
            TimeCount = GameObject.Find("SurviveText").GetComponent<Text>();
            tempTotalTime = timetoSurvive;
        }

        // Use this for initialization
        void Start()
        {
            scriptobjectives.levelMultibleobjectives[indexOfGameobjectonMultipleObjectiveSctipt] = Objectivelevel;
        }

        void GetTime()
        {
            // Adds scaled frame time, so the timer stops while Time.timeScale is 0. It starts from
            // the Inspector value of totalTime, so a nonzero start shortens the wait.
            totalTime += Time.deltaTime;
            Debug.Log(totalTime);

        }

        /// <summary>
        /// For example, with timetoSurvive 60 at 60 frames per second, completion fires after about
        /// 3600 frames. CheckReference runs on every call, not only on the completion frame.
        /// </summary>
        public void GetTtime()
        {
            if(totalTime >= timetoSurvive)
            {
                missionCompleted = true;
                Debug.Log(" Mission Completed");
                scriptobjectives.SetState(indexOfGameobjectonMultipleObjectiveSctipt,true,Objectivelevel);
                if (isFinalObjective)
                {
                    scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);

                }
                else
                {
                    scriptobjectives.isObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);
                }
            }
            CheckReference();

        }

        void CheckReference()
        {
            //check and complete
            if (PartOfMultipleObject)
            {
                scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
                scriptobjcompMultiple.CheckObjComplete();
            }
        }
        // Update is called once per frame
        void Update()
        {
            
            // After completion neither method runs again, so the slot is reported once.
            if (!missionCompleted)
            {
                GetTime();
                GetTtime();

            }
        }
    }
}

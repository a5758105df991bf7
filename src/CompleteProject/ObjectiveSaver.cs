/*
 * Completes one ObjectiveMultiple slot once ManageGame.TotalfriendsSavedinThisMission falls inside
 * a configured range. The count is copied every frame, and the same three-case range test as
 * ObjectiveQuests runs until it succeeds. On success it marks the slot, reports through the final
 * or normal completion method, and asks an ObjectiveCompleteMultiple to check its group.
 */
using UnityEngine;
namespace CompleteProject
{
    public class ObjectiveSaver : MonoBehaviour
    {

        public int maxFriends;
        public int minFriends;
        public int totalFriends;
        /// <summary>
        /// Slot index into ObjectiveMultiple's arrays. Start writes Objectivelevel there.
        /// </summary>
        public int indexOfGameobjectonMultipleObjectiveSctipt;
        public int Objectivelevel;
        public bool isFinalObjective;
        public string Finalobjectivetext;
        /// <summary>
        /// Once true, Update stops, so completion is reported only once.
        /// </summary>
        bool missionCompleted;

        public bool PartOfMultipleObject;
        public GameObject ObjCompletemultiple;

        private GameObject gameManager;
        private ManageGame scriptgameManager;
        private GameObject objecTives;
        private ObjectiveMultiple scriptobjectives;
        private ObjectiveCompleteMultiple scriptobjcompMultiple;

        // Use this for initialization
        void Awake()
        {

            gameManager = GameObject.Find("Gamemanager");
            scriptgameManager = gameManager.GetComponent<ManageGame>();
            objecTives = GameObject.Find("Objectives");
            scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();

        }

        // Use this for initialization
        void Start()
        {
            scriptobjectives.levelMultibleobjectives[indexOfGameobjectonMultipleObjectiveSctipt] = Objectivelevel;
            
        }

        void Getfriends()
        {
            totalFriends = scriptgameManager.TotalfriendsSavedinThisMission;
        }

        /// <summary>
        /// Equal bounds complete at or above min. With max above min the count must lie in the
        /// inclusive range. With min above max, max is ignored.
        /// </summary>
        public void GetTfriends()
        {
            if (maxFriends == minFriends)
            {
                if (totalFriends >= minFriends)
                {
                    SendData();
                }
            }
            if (maxFriends > minFriends)
            {
                if (totalFriends <= maxFriends)
                {
                    if (totalFriends >= minFriends)
                    {
                        SendData();
                    }
                }
            }
            if (minFriends > maxFriends)
            {
                if (totalFriends >= minFriends)
                {
                    SendData();
                }
            }
        }
        /// <summary>
        /// SetState runs before the completion call because that call redraws the slots from their
        /// state flags.
        /// </summary>
        void SendData()
        {
            missionCompleted = true;
            scriptobjectives.SetState(indexOfGameobjectonMultipleObjectiveSctipt, true, Objectivelevel);
            if (isFinalObjective)
            {
                scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);
            }
            else
            {
                scriptobjectives.isObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);
            }
            CheckReference();
        }

        void CheckReference()
        {
            //check and complete
            if (PartOfMultipleObject)
            {
                // ObjCompletemultiple must be assigned and carry an ObjectiveCompleteMultiple
                // whenever PartOfMultipleObject is set.
                scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
                scriptobjcompMultiple.CheckObjComplete();
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (!missionCompleted)
            {
                // Copying the count first lets the range test see this frame's value.
                Getfriends();
                GetTfriends();
            }
        }
    }
}

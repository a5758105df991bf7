/*
 * Completes one ObjectiveMultiple slot once ManageGame.TotalQuestsinThisMission falls inside a
 * configured range, checking every frame until then. As a bonus objective, it also copies its
 * details into the matching BonusObjectives entry at Start and reports count increases into that
 * entry. On completion it marks the slot, reports through the final or normal completion method,
 * and can activate other bonus entries and an object. Finally it asks an ObjectiveCompleteMultiple
 * to check its group. Awake must resolve the "Objectives" object before Start writes the slot's
 * level.
 */
using UnityEngine;

namespace CompleteProject
{
    public class ObjectiveQuests : MonoBehaviour
    {
        /// <summary>
        /// Inspector values copied one to one into ObjectiveMultiple.BonusObjectivesList.
        /// SelfIndexOnObjectiveScript selects the target entry.
        /// </summary>
        [System.Serializable]
        public class BonusObjectivesDetail
        {
            public int SelfIndexOnObjectiveScript;

            public bool UserChioce;
            public string title_BonusObjectives;
            public string Details_BonusObjectives;
            public bool bool_Numeric_Collector_Killer;
            public string st_Extra_Info_details;
            public int it_Total_Needed_Value;
            public int it_Total_Done_Value;
        }

        [Header("//////////////////////////////////////////////////////////////////////////")]
        public bool isBonusObjective;
        public BonusObjectivesDetail BonusDetails;
        [Header("//////////////////////////////////////////////////////////////////////////")]

        public int maxQuestValue;
        public int minQuestValue;
        public int totalValue;
        /// <summary>
        /// Slot index into ObjectiveMultiple's arrays. It must lie within levelMultibleobjectives
        /// and stateMultipleobjectives.
        /// </summary>
        public int indexOfGameobjectonMultipleObjectiveSctipt;
        public int Objectivelevel;
        public bool isFinalObjective;
        public string Finalobjectivetext;
        /// <summary>
        /// Once true, Update stops calling the checks, so SendData runs only once.
        /// </summary>
        bool missionCompleted;

        public bool EnableObjectiveOnComplete;
        public GameObject ObjectiveToEnable;

        public bool PartOfMultipleObject;
        public GameObject ObjCompletemultiple;

        /// <summary>
        /// How much of totalValue has already been reported to the bonus entry.
        /// </summary>
        private int UpdateCheck_Value;

        [Header("//////////////////////////////////////////////////////////////////////////")]
        public bool On_Complete_ActivateBonusObj;
        public int[] IndexBonusObjectiveonObjectivesScript;
        [Header("//////////////////////////////////////////////////////////////////////////")]
        private GameObject gameManager;
        private ManageGame scriptgameManager;
        private GameObject objecTives;
        private ObjectiveMultiple scriptobjectives;
        private ObjectiveCompleteMultiple scriptobjcompMultiple;

        /// <summary>
        /// Overwrites the whole entry, including its done count, and registers this object as its
        /// GameObjBonusObjective. It then makes the entry active in the panel.
        /// </summary>
        public void SetBonusObjectiveDetails()
        {
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].UserChioce = BonusDetails.UserChioce;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Title_text_BonusObjectives = BonusDetails.title_BonusObjectives;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Details_text_BonusObjectives = BonusDetails.Details_BonusObjectives;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Numeric_Collector_Killer = BonusDetails.bool_Numeric_Collector_Killer;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Extra_Info_details = BonusDetails.st_Extra_Info_details;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Needed_Value = BonusDetails.it_Total_Needed_Value;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Done_Value = BonusDetails.it_Total_Done_Value;
            scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].GameObjBonusObjective = this.transform.gameObject;
            scriptobjectives.SetDetails(BonusDetails.SelfIndexOnObjectiveScript);

        }

        /// <summary>
        /// Each call changes the active entry, so the last listed index is the one left showing in
        /// the panel.
        /// </summary>
        public void ActivateBonusObj()
        {
            for (int i = 0; i < IndexBonusObjectiveonObjectivesScript.Length; i++)
            {
                scriptobjectives.ActivateBonusObjective(IndexBonusObjectiveonObjectivesScript[i]);
            }
        }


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

            if (isBonusObjective)
            {
                SetBonusObjectiveDetails();
            }

        }

        /// <summary>
        /// Compares against the previous frame's totalValue, because the refresh comes last. At
        /// most one unit is reported per frame, and any remainder is caught up in SendData.
        /// </summary>
        void GetKills()
        {
            if (isBonusObjective)
            {
                if (totalValue > UpdateCheck_Value)
                {
                    UpdateCheck_Value++;
                    scriptobjectives.Update_Extra_Value(BonusDetails.SelfIndexOnObjectiveScript, 1);
                }
            }
            totalValue = scriptgameManager.TotalQuestsinThisMission;
        }

        /// <summary>
        /// Three cases: min equal to max completes at or above min; max above min needs the count
        /// inside the inclusive range; min above max ignores max. With min 5 and max 10, a count
        /// that jumps from 4 to 11 between frames never completes.
        /// </summary>
        public void getenemykills()
        {
            if (maxQuestValue == minQuestValue)
            {
                if (totalValue >= minQuestValue)
                {
                    SendData();
                }
            }
            if (maxQuestValue > minQuestValue)
            {
                if (totalValue <= maxQuestValue)
                {
                    if (totalValue >= minQuestValue)
                    {
                        SendData();
                    }
                }
            }
            if (minQuestValue > maxQuestValue)
            {
                if (totalValue >= minQuestValue)
                {
                    SendData();
                }
            }
        }

        /// <summary>
        /// For example, if the previous count was 0 and the new one is 3, Differ is 3, so the panel
        /// shows the full count. SetState comes before the completion call because that call
        /// redraws the slots from their state.
        /// </summary>
        void SendData()
        {
            missionCompleted = true;
            if (isBonusObjective)
            {
                int Differ = totalValue - UpdateCheck_Value;
                UpdateCheck_Value = totalValue;
                scriptobjectives.Update_Extra_Value(BonusDetails.SelfIndexOnObjectiveScript, Differ);
            }
            if (On_Complete_ActivateBonusObj)
            {
                ActivateBonusObj();
            }

            scriptobjectives.SetState(indexOfGameobjectonMultipleObjectiveSctipt, true, Objectivelevel);
            if (isFinalObjective)
            {
                scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);
            }
            else
            {
                scriptobjectives.isObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt, Finalobjectivetext);
            }

            if (EnableObjectiveOnComplete)
            {
                // ObjectiveToEnable must be assigned whenever EnableObjectiveOnComplete is set.
                ObjectiveToEnable.SetActive(true);
            }
            CheckReference();
        }

        void CheckReference()
        {
            //check and complete
            if (PartOfMultipleObject)
            {
                // The component is looked up on every call. ObjCompletemultiple must carry an
                // ObjectiveCompleteMultiple.
                scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
                scriptobjcompMultiple.CheckObjComplete();
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (!missionCompleted)
            {
                // Refreshing totalValue before the range test lets the test see this frame's
                // count.
                GetKills();
                getenemykills();
            }
        }


    }
}

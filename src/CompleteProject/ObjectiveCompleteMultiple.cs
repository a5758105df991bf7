/*
 * Tracks a group of objectives that must all be finished together. Awake caches the
 * ObjectiveMultiple component on the scene object "Objectives". Each CheckObjComplete call reads
 * the global completion flags for up to seven objective kinds and counts each finished kind once.
 * When the count reaches TotalObjectives, AfterCheckComplete shows the message and toggles scene
 * objects, and it does this only once. ObjectiveDestroy and ObjectiveKills call CheckObjComplete
 * after setting their own state, so that state is already true when it is read.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class ObjectiveCompleteMultiple : MonoBehaviour {
        public bool isTypeDestroy;
        public int IndexDestroy;

        public bool isTypeKills;
        public int IndexKills;

        public bool isTypeQuests;
        public int IndexQuests;

        public bool isTypeSaver;
        public int IndexSaver;

        public bool isTypeUniqueObject;
        public int IndexUniqueObject;

        public bool isTypeTrigger;
        public int IndexTrigger;

        public bool isTypeDialog;
        public int IndexDialog;

        /// <summary>
        /// Holds the last state read for each kind at local slots 0 to 6, in the order Destroy,
        /// Kills, Quests, Saver, UniqueObject, Trigger, Dialog. It must be long enough for the slot
        /// of every enabled kind.
        /// </summary>
        public bool[] StateValue;

        public int TotalObjectives;
        public int ObjComplete;
        bool groupCompleted;

        public GameObject []EnableOnComplete;
        public GameObject []DisableOnComplete;
        public string ObjectiveCompMessage;
        public bool isFinalObjective;
        public int indexOfThisObjectiveOnMultipleObjectiveScript;

        GameObject gameManager;
        ManageGame scriptgameManager;
        GameObject objecTives;
        ObjectiveMultiple scriptobjectives;

        void Awake () {
            gameManager = GameObject.Find("Gamemanager");
            scriptgameManager = gameManager.GetComponent<ManageGame>();

            objecTives = GameObject.Find("Objectives");
            scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();
        }
        void Start () {

        }
        /// <summary>
        /// Returns the new value of the kind's enabled flag. It returns false once the global state
        /// is true, so that kind is skipped on later calls and adds to ObjComplete just once.
        /// Example: CheckState(1,4) with stateMultipleobjectives[4] true sets StateValue[1], raises
        /// ObjComplete by one and returns false.
        /// </summary>
        public bool CheckState(int Localindex,int GlobalIndex) {
            StateValue[Localindex]=scriptobjectives.stateMultipleobjectives[GlobalIndex];
            if (StateValue[Localindex]) {
                ObjComplete+=1;
                return false;
            }
            return true;
        }
        public void CheckObjComplete () {
            if (isTypeDestroy) {
                isTypeDestroy = CheckState(0,IndexDestroy);
            }
            if (isTypeKills) {
                isTypeKills = CheckState(1,IndexKills);
            }
            if (isTypeQuests) {
                isTypeQuests = CheckState(2,IndexQuests);
            }
            if (isTypeSaver) {
                isTypeSaver = CheckState(3,IndexSaver);
            }
            if (isTypeUniqueObject) {
                isTypeUniqueObject = CheckState(4,IndexUniqueObject);
            }
            if (isTypeTrigger) {
                isTypeTrigger = CheckState(5,IndexTrigger);
            }
            if (isTypeDialog) {
                isTypeDialog = CheckState(6,IndexDialog);
            }
            // Completion fires only on exact equality. Each pass can add to ObjComplete, so with
            // two types set and TotalObjectives 2 it fires once both are counted, and only once.
            if (ObjComplete == TotalObjectives && !groupCompleted) {
                groupCompleted = true;
                AfterCheckComplete();
            }
        }
        /// <summary>
        /// The message goes to AnimAteText1 for final and non-final groups alike, and every object
        /// in the enable list is switched on before the disable list is applied.
        /// </summary>
        public void AfterCheckComplete() {
            if (isFinalObjective) {
                scriptobjectives.isFinalObjectiveCompleted(indexOfThisObjectiveOnMultipleObjectiveScript,ObjectiveCompMessage);
            }
            scriptobjectives.AnimAteText1(ObjectiveCompMessage);
            for (int i = 0; i < EnableOnComplete.Length; i++) {
                EnableOnComplete[i].SetActive(true);
            }
            for (int i = 0; i < DisableOnComplete.Length; i++) {
                DisableOnComplete[i].SetActive(false);
            }
        }
        void Update () {

        }
    }
}

/*
 * Holds the settings and counters for one objective as public fields: type flags for trigger,
 * enemy-kill, building-destruction and friend-saving goals, each with its own totals and progress
 * counts. It also holds arrays for multiple-objective setups and bonus levels, and private
 * references to a notice canvas, player health and the game manager. The class declares fields
 * only and has no behaviour of its own, so every value is set in the Inspector or by other
 * components.
 */
using UnityEngine;

namespace CompleteProject
{
    public class OnjectiveComplete : MonoBehaviour
    {

        public int StartObj = 0;
        public int CompleteObj = 0;
        public int NoOfmessage = 0;
        public int audiotype = 0;
        public bool objTypeFirst;
        public bool objTypeFinal = false;

        public bool objTypeTrigger = false;

        public bool objTypeEnemyKills = false;
        public int maxNumofEnemytokill = 0;
        public int minNumofEnemytokill = 0;
        public int EnemiesKilled = 0;

        public bool objTypeBuildingdDistruction = false;
        public int TotalBuildings = 0;
        public int destroyedBuildings = 0;
        public bool objTypeFriendSaver = false;
        public int TotalFriends = 0;
        public int SavedFriends;
        public int[] messageindexvalve;

        public int Totalobectives;

        public bool multipalOBJ = false;

        public int noofmultipleobjs = 0;

        public GameObject[] MultipalObjEnable;

        public string[] MultipalObjText;

        public int[] MultipalObjfinishint;

        public int[] bonuslevelObjs;

        public bool isPartofMultipleobj;

        private GameObject noticanvas;

        private PlayerHealth pHealth;

        GameObject player;

        GameObject managegame;

        ManageGame gameManager;
    }
}

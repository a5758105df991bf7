/*
 * Holds Inspector-set data for an objective sequence: messages with audio clips and index arrays,
 * objective objects, HUD text areas with their strings, counters for starting and finishing
 * objectives, and a group of arrays and flags for multiple objectives. It declares no methods,
 * only fields, so any behaviour that uses these values lives in other components.
 */
using UnityEngine.UI;
using UnityEngine;

namespace CompleteProject
{
    public class StringContainer : MonoBehaviour
    {
        public int FinalObjective;
        public GameObject lowerNotiPanr;
        public Text lowerDetailText;

        public GameObject continueButton;
        private int continuelimit;

        public int objToFinish;
        public int objToStart;
        public int Noofmsg;

        public GameObject[] Objectives;
        public AudioClip[] clips;
        public int[] Indexaddress;


        public string[] message;

        public Text[] objTextAreaforhud;
        public string[] ObjectiveTextforhud;
        public int Totalobjs;


        public bool multipleobjs;
        public int intmultipleobjtotal;

        public GameObject[] GbMultipleObjs;
        public int[] intmultipletofinish;
        public int[] bonuslevel;
        public bool[] Boomultipleobjs;
        public bool Booltriggermultipleobjs;



        private AudioSource source;
        private PlayerHealth pHealth;
        private GameObject player;
        private GameObject managegame;

        private ManageGame gameManager;

        public string objtype;
    }
}

/*
 * Shows the mission text loaded through SaveGame in a label, and when clickked runs, re-enables
 * click handling on the player, sets ClickToMove.nottouch to 1 and fires the animator's hidemsg
 * trigger.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class showmainmasg : MonoBehaviour
    {
        private Animator noti;
        private ClickToMove move;
        private PlayerHealth pHealth;
        public GameObject player;
        public Text details;
        private string missiondetails;

        void Awake()
        {
            missiondetails = SaveGame.loadMissiondetails(0, 0, 1);
            // player must be assigned before Awake, since its PlayerHealth is fetched there.
            pHealth = player.GetComponent<PlayerHealth>();
        }
        void Start()
        {
            details.text = missiondetails;
            noti = GetComponent<Animator>();
            move = player.GetComponent<ClickToMove>();
        }
        public void clickked()
        {
            pHealth.enableclick();
            move.nottouch = 1;
            noti.SetTrigger("hidemsg");
        }
    }
}

/*
 * Runs a details window with stats, progress and options tabs, filling its labels from values read
 * through SaveGame. Click is the entry point for the tab buttons: every call opens the window and
 * refreshes both the stats and the progress labels, then shows one tab, or with type 3 closes the
 * window again and restores the Play button. The hidden label fields must still be assigned before
 * Click runs, because both fill methods write to them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class StatsDetails : MonoBehaviour
    {
        public GameObject StatsDetailsPane;
        public GameObject statsPane;
        public GameObject ProgressPane;
        public GameObject OptionsPane;
        public GameObject ExitButton;
        public GameObject PlayButton;
        public Text DetailsTitle;
        [HideInInspector]
        public Text Highscorevalue;
        [HideInInspector]
        public Text Levelvalue;
        [HideInInspector]
        public Text Healthlevelvalue;
        [HideInInspector]
        public Text Damagevalue;
        [HideInInspector]
        public Text FireRatevalue;
        [HideInInspector]
        public Text Speedvalue;

        [HideInInspector]
        public Text WeaponName;
        [HideInInspector]
        public Text WeaponType;
        [HideInInspector]
        public Text WeaponDamage;

        //Progress text references
        [HideInInspector]
        public Text Complition;
        [HideInInspector]
        public Text LevelsUnlockedValue;
        [HideInInspector]
        public Text MissionsunlockedValue;
        [HideInInspector]
        public Text BossesKilledValue;
        [HideInInspector]
        public Text StonesFouundValue;
        [HideInInspector]
        public Text totalKillsValue;
        [HideInInspector]
        public Text SaviourValue;
        [HideInInspector]
        public Text distructionvalue;
        [HideInInspector]
        public Text WarofDistructionState;
        [HideInInspector]
        public float warofDistructionState;
        [HideInInspector]
        public Text WarofdistructionDetails;




        /// <summary>
        /// Fills the stats tab with the saved highscore and the current levels of four upgrades,
        /// read by the same type keys the upgrade store saves under.
        /// </summary>
        private void Statspane()
        {
            Highscorevalue.text = SaveGame.loadstats("Highscore").ToString();
            Healthlevelvalue.text = SaveGame.loadlevelupgrades("Health").ToString();
            Damagevalue.text = SaveGame.loadlevelupgrades("Damage").ToString();
            FireRatevalue.text = SaveGame.loadlevelupgrades("Rate").ToString();
            Speedvalue.text = SaveGame.loadlevelupgrades("Speed").ToString();
        }

        private void progressPane()
        {
            // The completion stat is shown with " %" appended, e.g. 40 shows as "40 %".
            Complition.text = SaveGame.loadstats("Complition") + " %";
            // One is added to the saved completed-level count, so 3 completed levels show 4
            // unlocked.
            LevelsUnlockedValue.text = (SaveGame.loadlevelcomplete() + 1).ToString();
            // Sums the saved values of mission slots 0 to 5; for example 1, 1, 0, 0, 0, 0 shows 2.
            MissionsunlockedValue.text = (SaveGame.loadmissioncomplete(0) +
                                         SaveGame.loadmissioncomplete(1) +
                                         SaveGame.loadmissioncomplete(2) +
                                         SaveGame.loadmissioncomplete(3) +
                                         SaveGame.loadmissioncomplete(4) +
                                         SaveGame.loadmissioncomplete(5)).ToString();

            BossesKilledValue.text = SaveGame.loadstats("Boss").ToString();
            StonesFouundValue.text = SaveGame.loadstats("Stone").ToString();

            distructionvalue.text = SaveGame.loadstats("TotalBuilds").ToString();
            SaviourValue.text = SaveGame.loadstats("TotalFriends").ToString();
            totalKillsValue.text = SaveGame.loadstats("TotalKills").ToString();

            warofDistructionState = SaveGame.loadstats("Warstat");

            // Only an exact 100 writes UNLOCKED; any other value leaves the label's existing text
            // in place.
            if (warofDistructionState == 100)
            {
                WarofDistructionState.text = "UNLOCKED";
            }
        }

        /// <summary>
        /// Any type outside 0 to 3 still opens the window and refreshes the labels but leaves the
        /// tab panes as they were.
        /// </summary>
        public void Click(int type) //type - 0 for stats 1 for progress 2 fro setting 3 for close
        {
            // These opening steps run before the type checks, so type 3 first opens and refreshes
            // the window and then its branch closes it again.
            PlayButton.SetActive(false);
            ExitButton.SetActive(true);
            StatsDetailsPane.SetActive(true);
            // Both tabs are refilled on every click, not only the one shown, so each shows values
            // read at the latest click.
            Statspane();
            progressPane();

            if (type == 0)
            {
                DetailsTitle.text = "    Stats";
                statsPane.SetActive(true);
                ProgressPane.SetActive(false);
                OptionsPane.SetActive(false);
            }
            if (type == 1)
            {
                DetailsTitle.text = "    Progress";
                statsPane.SetActive(false);
                ProgressPane.SetActive(true);
                OptionsPane.SetActive(false);
            }
            if (type == 2)
            {
                DetailsTitle.text = "    Options";
                statsPane.SetActive(false);
                ProgressPane.SetActive(false);
                OptionsPane.SetActive(true);
            }
            if (type == 3)
            {
                ExitButton.SetActive(false);
                StatsDetailsPane.SetActive(false);
                PlayButton.SetActive(true);
            }
        }


    }
}

/*
 * Tracks a mission's objective slots and shows them on the HUD, on the final results screen and in
 * a bonus-objective panel. Start reads ManageGame.is_Survival_Mode to pick the survival or normal
 * title set, then enables that many slots and loads the current mission and level from SaveGame.
 * The objective scripts here (ObjectiveQuests, ObjectiveSaver, ObjectiveSurvive) write each slot's
 * level in their Start. When an objective finishes, its script calls SetState and then
 * isObjectiveCompleted or isFinalObjectiveCompleted, which redraw every slot through
 * CheckObjectiveCompletion and play a sound and notification. MissionComplete ends the run through
 * ShowWindowFinal, which saves progress and passes control to PauseManager and ManageGame.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

namespace CompleteProject
{
    public class ObjectiveMultiple : MonoBehaviour
    {
        /// <summary>
        /// Index i in the HUD arrays and in the final-screen arrays below refers to the same
        /// objective slot. Each array must be at least as long as the enable array for the active
        /// mode, or Start and CheckObjectiveCompletion index out of range.
        /// </summary>
        public Text[] TextFieldObjectivesTitleHud;
        public GameObject[] ObjectTextFieldObjectivehud;
        public Text[] TextFieldObjectiveBonusHud;


        public GameObject[] ObjectivesForFinal;
        public Text[] TextFieldobjectiveTitleFinal;
        public Text[] TextFieldObjectiveStatFinal;
        public Text[] TextFieldObjectiveBonusFinal;
        /// <summary>
        /// Bonus score per slot. CheckObjectiveCompletion recomputes it on every call as the slot's
        /// level times 100, positive when the slot is complete and negative when it is not.
        /// </summary>
        public int[] Bonusvalue;


        public GameObject LowNotiPane;
        public GameObject LownotiContinueButton;
        public Text LowNotiDetailsText;
        public Text LowNotiAnimateText;

        public AudioSource MissionCompleteAudioSource;
        public AudioClip MissionCompleteAudioClip;

        /// <summary>
        /// The length of the array that matches the mode sets how many slots Start and
        /// CheckObjectiveCompletion process.
        /// </summary>
        public GameObject[] multipleSurvivalObjectiveToEnable;
        public GameObject[] multipleObjectiveToEnable;

        public bool HasBonusObjectives;

        public Text title_Text_BonusObj;
        public Text details_Text_BonusObj;
        public Text Extra_Info_BonusObj;
        /// <summary>
        /// ObjectiveQuests fills the entry at its SelfIndexOnObjectiveScript. The panel texts above
        /// show the entry at Active_BonusObjectiveIndex.
        /// </summary>
        public BonusObjectivesList[] BonusObjectives;
        public int Active_BonusObjectiveIndex;



        /// <summary>
        /// Serialized so the entries can be edited in the Inspector. Numeric_Collector_Killer
        /// decides whether the panel's extra line shows Total_Done_Value, and Update_Extra_Value
        /// adds to that count.
        /// </summary>
        [System.Serializable]
        public class BonusObjectivesList
        {
            public GameObject GameObjBonusObjective;
            public bool UserChioce;
            public string Title_text_BonusObjectives;
            public string Details_text_BonusObjectives;
            public bool Numeric_Collector_Killer;
            public string Extra_Info_details;
            public int Total_Needed_Value;
            public int Total_Done_Value;
        }


        public GameObject ObjMissionComplete;

        /// <summary>
        /// Per-slot titles for survival and normal modes. Each HUD line is the title followed by a
        /// status suffix.
        /// </summary>
        public string[] StringForSurvivalMultiObjsTitleonHudAndFinal;
        public string[] StringForMultiObjsTitleonHudAndFinal;


        /// <summary>
        /// Start resets each enabled slot to false, and SetState sets a slot to true.
        /// CheckObjectiveCompletion reads these flags to choose between completed and failed
        /// output.
        /// </summary>
        public bool[] stateMultipleobjectives;
        /// <summary>
        /// Objective level per slot, written by each objective script's Start and again by
        /// SetState. A level of 3 gives a bonus of ±300.
        /// </summary>
        public int[] levelMultibleobjectives;
        public AudioClip audioMainMissionComplete;
        public AudioClip audioBonusMissionComplete;
        public AudioClip[] audioTriggerObjectives;

        public AudioSource audioSourceMainMission;
        public AudioSource audioSourceBonusMissions;
        public AudioSource audioSourceTriggers;


        private float time;
        private int currentmiss;
        private int currentlevel;
        private int levelIndex;
        /// <summary>
        /// Set only in Start. CheckObjectiveCompletion reads it instead of asking the game manager
        /// again.
        /// </summary>
        public bool ok_Survival;

        private GameObject Managegame;
        private GameObject pausemanager;
        private GameObject animateText;
        private ManageGame manager;
        private PauseManager pmanager;
        private AnimateTexts scriptAnimate;

        private int Bonus;

        /// <summary>
        /// Shows the entry's object when one is set, then makes the entry active and redraws the
        /// panel.
        /// </summary>
        public void ActivateBonusObjective(int indexObjective)
        {
            if (BonusObjectives[indexObjective].GameObjBonusObjective != null)
            {
                BonusObjectives[indexObjective].GameObjBonusObjective.SetActive(true);
            }

            Active_BonusObjectiveIndex = indexObjective;
            SetDetails(Active_BonusObjectiveIndex);
        }

        /// <summary>
        /// Makes indexBonus the active entry and copies its title and details into the panel. An
        /// index outside BonusObjectives throws.
        /// </summary>
        public void SetDetails(int indexBonus)
        {
            Active_BonusObjectiveIndex = indexBonus;
            title_Text_BonusObj.text = BonusObjectives[indexBonus].Title_text_BonusObjectives;
            details_Text_BonusObj.text = BonusObjectives[indexBonus].Details_text_BonusObjectives;
            SetExtraDetails(indexBonus);
        }

        /// <summary>
        /// For a counting entry with Extra_Info_details "Kills" and Total_Done_Value 3, the line
        /// reads "Kills - 3". For any other entry the line is cleared.
        /// </summary>
        public void SetExtraDetails(int Index)
        {
            if (BonusObjectives[Index].Numeric_Collector_Killer)
            {
                Extra_Info_BonusObj.text = BonusObjectives[Index].Extra_Info_details + " - " + BonusObjectives[Index].Total_Done_Value;
            }
            else
            {
                Extra_Info_BonusObj.text = string.Empty;
            }
        }

        /// <summary>
        /// Adds value to the entry's count and then redraws the extra line from that same entry,
        /// even when a different entry is active. ObjectiveQuests sends either 1 or a catch-up
        /// difference.
        /// </summary>
        public void Update_Extra_Value(int index, int value)
        {
            BonusObjectives[index].Total_Done_Value += value;
            Debug.Log("ADDEDDDDDDDDD");
            SetExtraDetails(index);
        }

        /// <summary>
        /// Finds the scene objects by name. If MenuCanvas, Gamemanager or AnimateText is missing,
        /// the GetComponent call on the null result throws. Doing this in Awake ensures manager is
        /// set before Start reads the mode.
        /// </summary>
        void Awake()
        {
            pausemanager = GameObject.Find("MenuCanvas");
            Managegame = GameObject.Find("Gamemanager");
            animateText = GameObject.Find("AnimateText");
            manager = Managegame.GetComponent<ManageGame>();
            pmanager = pausemanager.GetComponent<PauseManager>();
            scriptAnimate = animateText.GetComponent<AnimateTexts>();
        }

        // Use this for initialization
        void Start()
        {

            // The mode is chosen here once, and ok_Survival records it for later calls.
            if (manager.is_Survival_Mode)
            {
                ok_Survival = true;
                // For each slot, the HUD title starts as "IN PROGRESS", the final-screen row is
                // enabled, and the slot's state is cleared.
                for (int i = 0; i < multipleSurvivalObjectiveToEnable.Length; i++)
                {
                    TextFieldObjectivesTitleHud[i].text = StringForSurvivalMultiObjsTitleonHudAndFinal[i] + "    IN PROGRESS";
                    ObjectTextFieldObjectivehud[i].SetActive(true);

                    TextFieldobjectiveTitleFinal[i].text = StringForSurvivalMultiObjsTitleonHudAndFinal[i];
                    ObjectivesForFinal[i].SetActive(true);
                    TextFieldobjectiveTitleFinal[i].gameObject.SetActive(true);
                    TextFieldObjectiveStatFinal[i].gameObject.SetActive(true);
                    TextFieldObjectiveBonusFinal[i].gameObject.SetActive(true);

                    // If this object carries an objective script, activating it runs that script's
                    // Awake immediately, and its Start follows before its first Update.
                    multipleSurvivalObjectiveToEnable[i].SetActive(true);
                    stateMultipleobjectives[i] = false;
                    // Loading inside the loop gives the same result each pass; with an empty
                    // enable array currentmiss, currentlevel and levelIndex stay 0.
                    currentmiss = SaveGame.loadcurrentmiss();
                    currentlevel = SaveGame.loadcurrentlevel();
                    levelIndex = currentlevel - 1;
                }

            }
            else
            {
                // Same steps with the normal titles. ok_Survival stays false.
                for (int i = 0; i < multipleObjectiveToEnable.Length; i++)
                {
                    TextFieldObjectivesTitleHud[i].text = StringForMultiObjsTitleonHudAndFinal[i] + "    IN PROGRESS";
                    ObjectTextFieldObjectivehud[i].SetActive(true);

                    TextFieldobjectiveTitleFinal[i].text = StringForMultiObjsTitleonHudAndFinal[i];
                    ObjectivesForFinal[i].SetActive(true);
                    TextFieldobjectiveTitleFinal[i].gameObject.SetActive(true);
                    TextFieldObjectiveStatFinal[i].gameObject.SetActive(true);
                    TextFieldObjectiveBonusFinal[i].gameObject.SetActive(true);

                    multipleObjectiveToEnable[i].SetActive(true);
                    stateMultipleobjectives[i] = false;
                    currentmiss = SaveGame.loadcurrentmiss();
                    currentlevel = SaveGame.loadcurrentlevel();
                    levelIndex = currentlevel - 1;
                }
            }
        }

        /// <summary>
        /// Only a true State has any effect. A false call leaves the slot and its level unchanged,
        /// so this method cannot reset a slot.
        /// </summary>
        public void SetState(int index, bool State, int level)
        {
            if (State == true)
            {
                stateMultipleobjectives[index] = true;
                levelMultibleobjectives[index] = level;
            }
        }

        /// <summary>
        /// Clears only the detail text and hides the continue button. The animated text is left as
        /// it is.
        /// </summary>
        public void ClearNotiMessages()
        {
            LowNotiDetailsText.text = string.Empty;
            LownotiContinueButton.SetActive(false);

        }



        /// <summary>
        /// Rebuilds every slot from scratch, so repeated calls give the same result. For example, a
        /// completed level-3 slot shows "COMPLETED", "Completed" and 300 in blue. An incomplete one
        /// keeps "IN PROGRESS" on the HUD but shows "Failed" and -300 in red on the final row.
        /// </summary>
        public void CheckObjectiveCompletion()
        {
            int length = 0;
            if (ok_Survival)
            {
                length = multipleSurvivalObjectiveToEnable.Length;
            }
            else
            {
                length = multipleObjectiveToEnable.Length;
            }
            for (int i = 0; i < length; i++)
            {
                if (stateMultipleobjectives[i] == true)
                {
                    if (ok_Survival)
                    {
                        TextFieldObjectivesTitleHud[i].text = StringForSurvivalMultiObjsTitleonHudAndFinal[i] + "    COMPLETED";
                    }
                    else
                    {
                        TextFieldObjectivesTitleHud[i].text = StringForMultiObjsTitleonHudAndFinal[i] + "    COMPLETED";
                    }

                    TextFieldObjectiveStatFinal[i].text = "Completed";
                    TextFieldObjectiveStatFinal[i].color = Color.blue;
                    Bonusvalue[i] = levelMultibleobjectives[i] * 100;
                    TextFieldObjectiveBonusFinal[i].text = Bonusvalue[i].ToString();
                    TextFieldObjectiveBonusFinal[i].color = Color.blue;
                }
                else
                {
                    if (ok_Survival)
                    {
                        TextFieldObjectivesTitleHud[i].text = StringForSurvivalMultiObjsTitleonHudAndFinal[i] + "    IN PROGRESS";
                    }
                    else
                    {
                        TextFieldObjectivesTitleHud[i].text = StringForMultiObjsTitleonHudAndFinal[i] + "    IN PROGRESS";
                    }

                    TextFieldObjectiveStatFinal[i].text = "Failed";
                    TextFieldObjectiveStatFinal[i].color = Color.red;
                    Bonusvalue[i] = levelMultibleobjectives[i] * 100 * -1;
                    TextFieldObjectiveBonusFinal[i].text = Bonusvalue[i].ToString();
                    TextFieldObjectiveBonusFinal[i].color = Color.red;
                }
            }
        }

        /// <summary>
        /// Sets both notification texts without playing a sound or an animation.
        /// </summary>
        public void AnimAteText1(string details)
        {
            LowNotiDetailsText.text = details;
            LowNotiAnimateText.text = details;
        }
        /// <summary>
        /// Callers must call SetState first, because the redraw reads the slot's state. This method
        /// plays the bonus clip and fires the "Main" animation.
        /// </summary>
        public void isObjectiveCompleted(int index, string message)
        {
            CheckObjectiveCompletion();
          
            LowNotiDetailsText.text = message;
            LowNotiAnimateText.text = message;
            audioSourceBonusMissions.clip = audioBonusMissionComplete;
            audioSourceBonusMissions.Play();
            scriptAnimate.FireAnimation("Main");

        }
        /// <summary>
        /// An empty message is replaced by the default extraction text. A null message is not equal
        /// to string.Empty, so it is passed through as null. This method also shows
        /// ObjMissionComplete.
        /// </summary>
        public void isFinalObjectiveCompleted(int indexI, string MsgDetails)
        {
            CheckObjectiveCompletion();
            string Msg = MsgDetails;
            if (MsgDetails == string.Empty)
            {
                Msg = "Main Objective Completed.  Go To Extraction point To Finish The Mission";
            }
           
            LowNotiDetailsText.text = Msg;
            LowNotiAnimateText.text = Msg;
            audioSourceMainMission.clip = audioMainMissionComplete;
            audioSourceMainMission.Play();
            scriptAnimate.FireAnimation("Main");
            ObjMissionComplete.SetActive(true);
        }
        /// <summary>
        /// typeAudio indexes audioTriggerObjectives, and an out-of-range value throws. Only the
        /// animated text changes, and the animation fires with an empty name.
        /// </summary>
        public void IsTriggerObjectiveComplete(string details, int typeAudio)
        {
            LowNotiAnimateText.text = details;
            audioSourceTriggers.clip = audioTriggerObjectives[typeAudio];
            audioSourceTriggers.Play();
            scriptAnimate.FireAnimation(string.Empty);
        }

        /// <summary>
        /// Shows the text in the animated field only, with no sound.
        /// </summary>
        public void noAmmo(string detailso)
        {
            LowNotiAnimateText.text = detailso;
            scriptAnimate.FireAnimation(string.Empty);
        }
        /// <summary>
        /// Redraws the slots first so the final-screen rows are current when ShowWindowFinal opens
        /// the out screen.
        /// </summary>
        public void MissionComplete()
        {
            CheckObjectiveCompletion();
            MissionCompleteAudioSource.clip = MissionCompleteAudioClip;
            MissionCompleteAudioSource.Play();
            ShowWindowFinal();
        }

        /// <summary>
        /// Survival missions always save the fixed value 9; others save levelIndex. The mission
        /// counter is then advanced before the out screen and score are shown.
        /// </summary>
        public void ShowWindowFinal()
        {
            if (manager.is_Survival_Mode)
            {
                SaveGame.savemissioncomplete(currentmiss, 9);
            }
            else
            {
                SaveGame.savemissioncomplete(currentmiss, levelIndex);
            }
            // Completion: the story missions done, as the stats page counts them, over all missions.
            int missionsDone = 0;
            // Sums the six saved entries 0 through 5. For example, a sum of 3 with 12 total
            // missions saves 3*100/12 = 25, using integer division.
            for (int i = 0; i <= 5; i++)
            {
                missionsDone += SaveGame.loadmissioncomplete(i);
            }
            int totalMissions = SaveGame.load_TotalMissions();
            // Prevents a division by zero when no mission total has been saved.
            if (totalMissions > 0)
            {
                SaveGame.savestats(missionsDone * 100 / totalMissions, "Complition");
            }

            // Completion is saved under the old mission number before the counter advances.
            SaveGame.savecurrentmiss(currentmiss + 1);
            pmanager.ShowMissionOutScreen();
            manager.CalculateFinalscore();
        }

        /// <summary>
        /// Uses the main-mission source, so a later isFinalObjectiveCompleted replaces this clip.
        /// </summary>
        public void ChangeMusic(AudioClip clip)
        {
            audioSourceMainMission.clip = clip;
            audioSourceMainMission.Play();
        }
    }
}

/*
 * Drives the main menu: it switches between menu pages, tracks which level and mission the player
 * has picked, and shows only the level and mission buttons that saved progress allows. Awake reads
 * the count of completed levels from SaveGame, and Start reads the mission progress for each of
 * the six levels and hides the sub-pages. Every frame, Update re-applies the lock and unlock
 * passes, so buttons follow any progress change without an explicit refresh. UI buttons call
 * ChangePanel, Leveltextchange and missionselect to set CurrentLevel and CurrentMission.
 * LoadMission writes both through SaveGame and loads scene 1, and completemission and
 * completelevel save progress and read it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvaschanger2 : MonoBehaviour {

        public GameObject Mainmenu;
        public GameObject Store;
        public GameObject Page2gameMode;
        public GameObject Page3StoryMode;
        public GameObject Page4SurvivalmodeMode;
        public GameObject Missions;
        public GameObject lOADING;
        public GameObject NotiPanel;
        /// <summary>
        /// Shown or hidden all together by enableDisableemainmenuimages.
        /// </summary>
        public GameObject[] MainMenuImages;

        public GameObject Level_1;
        public GameObject Level_2;
        public GameObject Level_3;
        public GameObject Level_4;
        public GameObject Level_5;
        public GameObject Level_6;

        /// <summary>
        /// The mission lock and unlock passes index entries 0 through 15, so this needs at least 16
        /// entries.
        /// </summary>
        public GameObject[] missions;
        public Text Leveltext;
        public Text DetailsText;
        /// <summary>
        /// Zero means no level picked yet, which missionselect and LoadMission both reject;
        /// Leveltextchange sets it, and values 1 to 6 select a level.
        /// </summary>
        int CurrentLevel;
        /// <summary>
        /// Zero means no mission picked; LoadMission refuses to start until this is non-zero.
        /// </summary>
        int CurrentMission=0;
        string MissionDetails=  null;
        

        /// <summary>
        /// Count of completed levels; for example 2 shows Level_1 to Level_3 and hides Level_4 to
        /// Level_6.
        /// </summary>
        public int levelcompleted = 0;
		/// <summary>
		/// One entry per level at index level minus one, holding the highest mission button index
		/// to show for that level.
		/// </summary>
		public int []missioncompleted;
		public int areacompleted=0;
        public int[] locationcompleted;


        Animator anim;


        void Awake() {
		QualitySettings.SetQualityLevel (5);

        anim = GetComponent<Animator>();
		levelcompleted = SaveGame.loadlevelcomplete (); // To load data about level and mission status every time the game starts


        }

        void Start () {
			//Levels and missions compelted initial value is zero .
			for (int mission = 0; mission <= 5; mission++) { //loading the mission value perviously saved 
				// Fills indices 0 to 5; the array is not allocated here, so it must already hold
				// at least six entries.
				missioncompleted[mission]=SaveGame.loadmissioncomplete (mission);
			}
			
				Page2gameMode.SetActive (false);
                Page3StoryMode.SetActive (false);
                Page4SurvivalmodeMode.SetActive (false);
              

                

                lOADING.SetActive(false);
			
		}

		void Update()
		{
			// Runs each frame, so a change to levelcompleted or missioncompleted shows up on the
			// next frame.
			levellock ();

			levelunlock ();

			missionlock ();

			missionunlock ();

		}




        /// <summary>
        /// Changer picks a page: 0 and 5 return to the main menu (5 also hides the notification
        /// panel), 1 opens page 2, 2 the story page, 3 the survival page, and 4 and 6 go back to
        /// page 2, with 6 leaving the main menu images as they are; other values do nothing.
        /// </summary>
        public void ChangePanel (int Changer) {
            if (Changer == 0) {
                Page2gameMode.SetActive(false);
                Page3StoryMode.SetActive(false);
                Page4SurvivalmodeMode.SetActive(false);
                enableDisableemainmenuimages(true);
                    }

				        if (Changer == 1) {////page2 open
                // Only this branch sets the Page2 animator flag, and nothing in this class clears
                // it.
                anim.SetBool("Page2", true);
                Page2gameMode.SetActive(true);
                Page3StoryMode.SetActive(false);
                Page4SurvivalmodeMode.SetActive(false);
               
                   
                    hidenotipan();
                    enableDisableemainmenuimages(false);
            }

					        if (Changer == 2) {//page 3
               
                    Page2gameMode.SetActive(false);
                    Page3StoryMode.SetActive(true);
                    // The mission list is hidden on every page switch and shown again only by
                    // Leveltextchange.
                    Missions.SetActive(false);
                    Page4SurvivalmodeMode.SetActive(false);
                    hidenotipan();
                    enableDisableemainmenuimages(false);
                
            }

					        if (Changer == 3) {//page 4
               
                   
                    Page2gameMode.SetActive(false);
                    Page3StoryMode.SetActive(false);
                    Missions.SetActive(false);
                    Page4SurvivalmodeMode.SetActive(true);
                   
                    hidenotipan();
                    enableDisableemainmenuimages(false);
            }

					        if (Changer == 4) {//back for page 3
              
                    Page2gameMode.SetActive(true);
                    Page3StoryMode.SetActive(false);
                    Missions.SetActive(false);
                    Page4SurvivalmodeMode.SetActive(false);
                    hidenotipan();
                    enableDisableemainmenuimages(false);
            }

            if (Changer == 5)  {//BACK Main menu
                Page2gameMode.SetActive(false);
                Page3StoryMode.SetActive(false);
                Page4SurvivalmodeMode.SetActive(false);
                hidenotipan();
                enableDisableemainmenuimages(true);
            }

              if (Changer == 6)  {//back to page 2
                Page2gameMode.SetActive(true);
                Page3StoryMode.SetActive(false);
                Missions.SetActive(false);
                Page4SurvivalmodeMode.SetActive(false);
                hidenotipan();

            }
        }



        /// <summary>
        /// Sets every entry of MainMenuImages to the same state.
        /// </summary>
        public void enableDisableemainmenuimages(bool type)
        {
            for (int i = 0; i < MainMenuImages.Length; i++)
            {
                MainMenuImages[i].SetActive(type);
            }

        }

        


        public void hidenotipan()
        {
            NotiPanel.SetActive(false);
        }
        public void Shownotipan()
        {
            NotiPanel.SetActive(true);
        }

        /// <summary>
        /// Resets CurrentMission to 0, so a mission must be picked again for the new level; from
        /// the next frame the mission passes use this level's progress.
        /// </summary>
        public void Leveltextchange(int level)
        {
            Leveltext.text = "Level : " + level.ToString();
            CurrentLevel = level;
            CurrentMission = 0;
            DetailsText.text = "Select a mission to see details";
            Missions.SetActive(true);
        }

        public void Detailstextchange(string Details)
        {
            DetailsText.text = Details;
        }

        /// <summary>
        /// Levels 1 to 6 all forward the same call; any other non-zero CurrentLevel leaves the
        /// details text unchanged.
        /// </summary>
        public void missionselect(int mission)
        {
            if (CurrentLevel == 0)
            {
                DetailsText.text = "Select a level first ";
                return;
            }
            if (CurrentLevel == 1)
            {
                missiontoload(mission, CurrentLevel);
            }
            if (CurrentLevel == 2)
            {
                missiontoload(mission, CurrentLevel);
            }
            if (CurrentLevel == 3)
            {
                missiontoload(mission, CurrentLevel);
            }
            if (CurrentLevel == 4)
            {
                missiontoload(mission, CurrentLevel);
            }
            if (CurrentLevel == 5)
            {
                missiontoload(mission, CurrentLevel);
            }
            if (CurrentLevel == 6)
            {
                missiontoload(mission, CurrentLevel);
            }

        }
        /// <summary>
        /// Records the mission and shows a default line, then replaces it with the details SaveGame
        /// returns when that string is not empty.
        /// </summary>
        void missiontoload(int missiontoloadonclick,int level)
        {
            CurrentMission = missiontoloadonclick;

            DetailsText.text = "Currenet leve is - " + CurrentLevel.ToString() + " And Current mission is : " + missiontoloadonclick.ToString();
               MissionDetails = SaveGame.loadMissiondetails(CurrentMission, CurrentLevel, 0);
               if (MissionDetails != string.Empty)
               {
                   DetailsText.text = MissionDetails;
               }
        }

		/// <summary>
		/// Hides each level button beyond the completed count; for example levelcompleted 1 hides
		/// Level_3 to Level_6. Level_1 is never hidden here.
		/// </summary>
		void levellock()
		{
			
            if (levelcompleted <= 0) {
                Level_2.SetActive(false);
				
            }
			if (levelcompleted <= 1) {
                Level_3.SetActive(false);
				
				
            }

			if (levelcompleted <= 2) {
                Level_4.SetActive(false);
            }

			if (levelcompleted <=3) {
                Level_5.SetActive(false);
			}

			if (levelcompleted <=4) {
                Level_6.SetActive(false);
			}

		}
		/// <summary>
		/// Shows Level_1 for any count of zero or more, and each later level once the count reaches
		/// its index; for example 3 shows Level_1 to Level_4. Each hide test in levellock is the
		/// exact opposite of a show test here, so each button ends up in one state.
		/// </summary>
		void levelunlock()
		{
            
            if (levelcompleted >=0) {
                Level_1.SetActive(true);
				
            }
			if (levelcompleted >=1) {
                Level_2.SetActive(true);
				
            }
			if (levelcompleted >=2) {
                Level_3.SetActive(true);
				
				}

            if (levelcompleted >= 3) {
                Level_4.SetActive(true);
			}

            if (levelcompleted >= 4) {
                Level_5.SetActive(true);
			}

            if (levelcompleted >= 5) {
                Level_6.SetActive(true);
			}
		}

		/// <summary>
		/// For the selected level (using entry CurrentLevel minus one), hides every mission button
		/// whose index is above that entry; for example an entry of 3 hides buttons 4 to 15. With
		/// CurrentLevel 0 nothing is touched.
		/// </summary>
		void missionlock()
		{
			if (CurrentLevel == 1) {
				for (int i = 0; i <= 15; i++) {
					if ((missioncompleted[0] < i)) {
													missions[i].SetActive(false);
				                  }
				}
			}
                if (CurrentLevel == 2)
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        if ((missioncompleted[1] < i))
                        {
                            missions[i].SetActive(false);
                        }
                    }
                }
                if (CurrentLevel == 3)
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        if ((missioncompleted[2] < i))
                        {
                            missions[i].SetActive(false);
                        }
                    }
                }
                if (CurrentLevel == 4)
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        if ((missioncompleted[3] < i))
                        {
                            missions[i].SetActive(false);
                        }
                    }
                }
                if (CurrentLevel == 5)
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        if ((missioncompleted[4] < i))
                        {
                            missions[i].SetActive(false);
                        }
                    }
                }
                if (CurrentLevel == 6)
                {
                    for (int i = 0; i <= 15; i++)
                    {
                        if ((missioncompleted[5] < i))
                        {
                            missions[i].SetActive(false);
                        }
                    }
                }

		     }


        /// <summary>
        /// Mirror of missionlock: shows buttons 0 through the level's entry; for example an entry
        /// of 3 shows buttons 0 to 3, and an entry of 15 or more shows all 16.
        /// </summary>
        void missionunlock()
        {
            if (CurrentLevel == 1)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[0] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }
            if (CurrentLevel == 2)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[1] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }
            if (CurrentLevel == 3)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[2] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }
            if (CurrentLevel == 4)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[3] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }
            if (CurrentLevel == 5)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[4] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }
            if (CurrentLevel == 6)
            {
                for (int i = 0; i <= 15; i++)
                {
                    if ((missioncompleted[5] >= i))
                    {
                        missions[i].SetActive(true);
                    }
                }
            }

        }

        /// <summary>
        /// Turns the one-based CurrentLevel into the zero-based progress index, so a level must be
        /// selected first; with CurrentLevel 0 the index is -1 and the array access throws.
        /// </summary>
        public void completemission()
        {
            int miss = CurrentMission;
            int level = CurrentLevel - 1;

            SaveGame.savemissioncomplete(miss, level);

            // Re-reads the saved value so the in-memory progress matches storage, and the next
            // missionunlock pass reveals the new button.
            missioncompleted[level] = SaveGame.loadmissioncomplete(level);
            
        }
        /// <summary>
        /// Saves the current level as completed, then reloads the count so the next levelunlock
        /// pass shows the next level.
        /// </summary>
        public void completelevel()
        {
            SaveGame.savelevelcomplete(CurrentLevel);
            levelcompleted = SaveGame.loadlevelcomplete();
        }
        /// <summary>
        /// Stops with a message unless both a level and a mission are picked, then saves both
        /// through SaveGame before loading the scene at build index 1.
        /// </summary>
        public void LoadMission()
        {
            if (CurrentLevel == 0)
            {
                DetailsText.text = "Select a LEVEL first ";
                return;
            }
            if (CurrentMission == 0)
            {
                DetailsText.text = "Select a MISSION first ";
                return;
            }
            SaveGame.savecurrentmiss(CurrentMission);
            SaveGame.savecurrentlevel(CurrentLevel);
            // Shows the loading panel before the scene load starts.
            lOADING.SetActive(true);
            Application.LoadLevel(1);
        }

      /// <summary>
      /// Hides the whole main menu and shows the store; nothing in this class switches back.
      /// </summary>
      public void Showstore() {
        Mainmenu.SetActive(false);
            Store.SetActive(true);
        }


    }

/*
 * Runs a level's flow: survival-mode wave countdowns and timers, per-wave best times and coin
 * rewards, paid revival of the player with souls, coins or rewarded ads, saved stat counters, and
 * the end-of-mission score and income tally. Awake caches sibling and scene components. Start
 * reads the saved mode and mission and, in automatic survival mode, hands the first wave's spawn
 * data to ChangeObjective through SetupA. Update then steps through three states: Time_Started
 * counts down to a wave, WaveStarted times it, and Show_Wave_Complete_Panel waits before
 * StartnextWave calls SetupA again. Persistent values go through SaveGame and PlayerPrefs, and ad
 * callbacks either revive the player or load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;


namespace CompleteProject
{
    public class ManageGame : MonoBehaviour
    {
        /// <summary>
        /// Static field of type TestAnimat; nothing in this class assigns or reads it.
        /// </summary>
        public static TestAnimat instance = null;
    

        /// <summary>
        /// Set in Awake: true only when the saved game mode is 0.
        /// </summary>
        public bool tutorial;
        /// <summary>
        /// Set in Start by comparing a stored PlayerPrefs string with a fixed value; when true,
        /// ShowAd skips the ad and loads the scene directly.
        /// </summary>
        public bool is_Full_Version;
        /// <summary>
        /// Turns on the wave handling in Update and makes CalculateFinalscore count the survival
        /// objective list instead of the normal one.
        /// </summary>
        public bool is_Survival_Mode;
        /// <summary>
        /// When true in survival mode, Start neither shows the wave panel nor sets up the first
        /// wave.
        /// </summary>
        public bool Survival_Start_Manual;

        /// <summary>
        /// Index into Waves for the wave being counted down or played; NextWave raises it only
        /// after the completion panel and reward have used the finished wave's data.
        /// </summary>
        public int cURRENT_wAVE;
        public int total_Waves;
        /// <summary>
        /// Must hold an entry at cURRENT_wAVE whenever SetupA or show_next_Wave runs, and each
        /// Limit_Spawn needs at least three values.
        /// </summary>
        public waveData[] Waves;
        public Text WaveText;
        public Text WaveTime;
        public GameObject BestWaveText;
        public Text BestWaveTime;

        public GameObject WaveComplete_Panel_Extras;
        public GameObject NextWaveButton;
        public GameObject CloseButton;


        /// <summary>
        /// Indices used: 0 title, 1 current time, 2 best time, 3 new-best marker, 4 reward, so at
        /// least five entries are needed.
        /// </summary>
        public Text[] WaveComplete_Text_Assets;
        /// <summary>
        /// Seconds since the current wave began; reset to 0 when the countdown ends, advanced in
        /// Update while WaveStarted, and saved as a best time by NextWave.
        /// </summary>
        float waveTimePassed;
        string minutes;
        string seconds;
        float TotalWavesTime;

        /// <summary>
        /// True from the end of the countdown until NextWave; while set, Update advances and shows
        /// the wave timer.
        /// </summary>
        public bool WaveStarted;


        public GameObject WavePanel;
        public AudioSource WaveSound;
        public AudioClip Wave_Starting_Clip;
        public AudioClip Wave_Started_Clip;
        public AudioClip Wave_Complete_Clip;

        /// <summary>
        /// ChangeObjective on the same GameObject; SetupA writes each wave's spawn settings into it
        /// and Update calls On_Timer_End when the countdown finishes.
        /// </summary>
        private ChangeObjective value_Setter;
        /// <summary>
        /// Countdown flag: set by SetupA, cleared in Update once at reaches wave_Time.
        /// </summary>
        bool Time_Started;
        /// <summary>
        /// Countdown length in seconds before a wave starts, copied from the wave's WaveTime.
        /// </summary>
        float wave_Time;
        float Total_Wave_time;
        /// <summary>
        /// While true, Update counts Cat up and starts the next wave after 5 seconds.
        /// </summary>
        bool Show_Wave_Complete_Panel;

        /// <summary>
        /// Read by show_next_Wave to switch to the final-wave text and cancel the automatic
        /// advance; this class never sets it.
        /// </summary>
        public bool All_Waves_Completed;

        /// <summary>
        /// Serializable so each wave can be edited in the Inspector as an entry of Waves.
        /// </summary>
        [System.Serializable]
        public class waveData
        {

            /// <summary>
            /// Countdown seconds before this wave begins, not the wave's playing time.
            /// </summary>
            public float WaveTime;
            //An array of ints to define how many of each enemy spawns in a wave.
            //0 = A 
            //1 = B
            //2 = C 
            public int[] Limit_Spawn;
            /// <summary>
            /// Multiplied in show_next_Wave as Enemy_level × Reward × 10 × total enemy count to
            /// give the coin reward.
            /// </summary>
            public int Reward;
            public bool isFinalWave;
            /// <summary>
            /// Copied to ChangeObjective and also a factor of the coin reward.
            /// </summary>
            public int Enemy_level;
            public GameObject waypointslive;
            //6 is live spawn
            private int objective = 6;

            /// <summary>
            /// Copied to ChangeObjective.Spawn_Time by SetupA.
            /// </summary>
            public int Spawn_Time = 1;
        }


        /// <summary>
        /// Read from PlayerPrefs under Mission_ID; 0 means the gift has not been paid yet.
        /// </summary>
        private int Mission_State;
        /// <summary>
        /// PlayerPrefs key under which check_Mission_State records that Gift_Money was paid;
        /// instances sharing a key share that flag.
        /// </summary>
        public string Mission_ID = "bhulgaya";



        /// <summary>
        /// Added to the saved coin total once per Mission_ID; check_Mission_State overwrites this
        /// field with the sum whether or not it pays out.
        /// </summary>
        public int Gift_Money;
        public int Gift_Souls;

        private int ab;

        public GameObject Player;
        public GameObject Missioncomppane;
        /// <summary>
        /// Saved game mode read in Awake; 0 selects the tutorial flag.
        /// </summary>
        private int Mode;

        public Text scoreText;      // Reference to the score text.
        public Text CoinText;
        public Text missionstatsText;
        public Text Soulstext;
        public Text LegendSoulstext;
        public Slider SoulSlider;


        public Text Rebirth_Souls_Text;
        public Text Rebirth_Coins_Text;
        public Text Rebirth_Ads_text;

        public int totalobjs;
        public GameObject[] objectives;
        public Text[] objectivenamecontenttext;
        public Text[] objectiveStateText;
        public Text[] objectiveBonusText;
        public Text[] objTextAreaforhud;
        public string[] ObjectiveTextforhud;

        PlayerHealth healthscript;
        GameObject objecTives;
        GameObject animateText;

        private int Totalscore;
        private int GameScore;
        private int income;
        private int totalplayerhealth;
        private int Currentplayerahealth;
        private int differenceplayerhealth;

        /// <summary>
        /// Rebirth pricing state: Souls_used counts soul rebirths so far and the price is 10 × that
        /// count; Coins_used goes 1, 2, 4… and the coin price is 200 × Coins_used.
        /// </summary>
        protected int Souls_needed = 0;
        protected int Souls_used = 0;
        protected int Coins_needed = 0;
        protected int Coins_used = 0;


        /// <summary>
        /// Mission index read in Start; Retry saves it again and NextMission saves ActiveMission +
        /// 1.
        /// </summary>
        private int ActiveMission;
        private int next_Mission;
        /// <summary>
        /// Finished ads counted toward the current ad revival, against AdsToWatch required; each ad
        /// revival raises the requirement by one.
        /// </summary>
        private int TotalAdsWatched = 0;
        private int AdsToWatch = 1;
        private int currentmisss;

        //scrpt reference
        private ObjectiveMultiple scriptobjectives;
        private PauseManager script_Pause;
        private AnimateTexts scriptAnimate;
        /// <summary>
        /// Saved lifetime counters, reloaded from SaveGame before each increment; the InThisMission
        /// counterparts live only in memory.
        /// </summary>
        public int TotalBossKilled = 0;
        public int BosskilledInThisLevel = 0;
        public int TotalEternalStones = 0;
        public int TotalKills = 0;
        public int TotalkilledinThisMission = 0;
        public int TotalSouls = 0;
        public int TotalSoulsinThisMission = 0;
        public int TotalbuildingsDestroyed = 0;
        public int TotalbuildingsDestroyedinThisMission = 0;
        public int TotalfriendsSaved = 0;
        public int TotalfriendsSavedinThisMission = 0;
        public int TotalUniqueObjectssfound = 0;
        public int TotalUniqueObjectssinThisMission = 0;
        public int TotalRelicsfound = 0;
        public int TotalRelicsinThisMission = 0;
        public int TotalQuests = 0;
        public int TotalQuestsinThisMission = 0;

        /// <summary>
        /// Souls gained in this session; TotalSouls holds the saved total.
        /// </summary>
        public int Souls = 0;

        public AudioClip soulClip;

        /// <summary>
        /// Target value for the end-screen score count-up.
        /// </summary>
        public float TotalscoreAnimate;

        public Text scoreanimate;

        public Text coinanimate;
        /// <summary>
        /// Count-up rate per second used by animatenumbers; a is the displayed value and b the
        /// value from the previous frame.
        /// </summary>
        public float speed;
        public float valuetoshow;
        public float a = 1;
        public float b = 1;

        public float c = 0;

        /// <summary>
        /// Objective bonus values; CalculateFinalscore sums indices 0 to 3, so at least four
        /// entries are needed.
        /// </summary>
        public int[] bonus;

        public AudioSource efxSource;
        public AudioSource musicSource;
        /// <summary>
        /// RandomizeSfx sets the pitch to highPitchRange, then lowers highPitchRange by
        /// lowPitchRange for the next call.
        /// </summary>
        public float lowPitchRange = .95f;
        public float highPitchRange = 1.05f;

        /// <summary>
        /// String flags for the end screen: Check "true" animates the score, Chec "coin" animates
        /// the coins, and Chec switches from "false" to "coin" when the score count finishes.
        /// </summary>
        private string Check = "false";
        private string Chec = "false";
        private bool tempDivide = false;

        /// <summary>
        /// Scene index loaded after ShowAd: 1 from NextMission and Retry, 0 from mainmenu.
        /// </summary>
        private int leveltoloadafterad;

        private EnemyManager scriptEnemy;
        /// <summary>
        /// at counts elapsed countdown seconds; Cat counts how long the wave-complete panel has
        /// waited.
        /// </summary>
        private float at=0;
        private float Cat = 0;

        /// <summary>
        /// Countdown seconds remaining, used to time the 3-2-1 beeps.
        /// </summary>
        private float start_time=0;

        /// <summary>
        /// Copies the current wave's three spawn counts, enemy level, spawn interval and waypoints
        /// into ChangeObjective with objective 6 and Custom_Values on, then starts the countdown
        /// with that wave's WaveTime.
        /// </summary>
        public void SetupA()
        {
            value_Setter.A = Waves[cURRENT_wAVE].Limit_Spawn[0];
            value_Setter.B = Waves[cURRENT_wAVE].Limit_Spawn[1];
            value_Setter.C = Waves[cURRENT_wAVE].Limit_Spawn[2];
            value_Setter.objective = 6;
            value_Setter.Enemy_level = Waves[cURRENT_wAVE].Enemy_level;
            value_Setter.Spawn_Time = Waves[cURRENT_wAVE].Spawn_Time;
            value_Setter.Custom_Values = true;
            value_Setter.waypointslive = Waves[cURRENT_wAVE].waypointslive;
            wave_Time = Waves[cURRENT_wAVE].WaveTime;
            Time_Started = true;
        }

        /// <summary>
        /// Shows the saved best time for the current wave; Update hides it again every countdown
        /// frame.
        /// </summary>
        public void Show_Best_Time()
        {
            BestWaveText.SetActive(true);
            float bestTime = Load_Wave_Best_time();
            BestWaveTime.text = float_To_Time(bestTime);
        }

        /// <summary>
        /// Formats seconds as mm:ss.ss, with the int cast applied before dividing; e.g. 75.5 gives
        /// 75 / 60 = 1 → "01" and 75.5 % 60 = 15.5 → "15.50", so "01:15.50".
        /// </summary>
        public string float_To_Time(float time)
        {
            string mins = ((int)time / 60).ToString("00");
            string secs = (time % 60).ToString("00.00");
            string formatted = mins + ":" + secs;
            return formatted;
        }

        public void hide_Best_Time()
        {
            BestWaveText.SetActive(false);
        }

        /// <summary>
        /// Ends the current wave: clearing WaveStarted stops the wave timer, then the best time is
        /// saved and the panel filled before the index rises. Both steps key on cURRENT_wAVE, so
        /// raising it first would save and reward against the next wave.
        /// </summary>
        public void NextWave()
        {
            Debug.Log("wave completed ///////////////////////////////////////////////////////////////////////////////");
            WaveStarted = false;
            Save_Wave_Best_time();
            Debug.Log("old Best Time = " + Load_Wave_Best_time());
            show_next_Wave();
            cURRENT_wAVE++;
        }

        /// <summary>
        /// Plays the completion sound, fills the panel and pays the reward into the saved coin
        /// total. Example: Enemy_level 2, Reward 3, Limit_Spawn {4, 5, 1} gives 10 enemies and 2 ×
        /// 30 × 10 = 600 coins. Setting Show_Wave_Complete_Panel starts Update's 5-second wait; the
        /// final-wave branch turns it off again.
        /// </summary>
        public void show_next_Wave()
        {
            WaveSound.clip = Wave_Complete_Clip;
            WaveSound.Play();
            Show_Wave_Complete_Panel = true;
            WaveComplete_Panel_Extras.SetActive(true);
            WaveComplete_Text_Assets[0].text = "WAVE " + (cURRENT_wAVE + 1) + " COMPLETED ";
            WaveComplete_Text_Assets[1].text = "CURRENT TIME - " + float_To_Time(waveTimePassed);
            float bestTime = Load_Wave_Best_time();
            WaveComplete_Text_Assets[2].text = "BEST TIME - " + float_To_Time(bestTime);
            int total_Money = SaveGame.loadtotalRupee();
            int enemyCount = Waves[cURRENT_wAVE].Limit_Spawn[0] + Waves[cURRENT_wAVE].Limit_Spawn[1] + Waves[cURRENT_wAVE].Limit_Spawn[2];
            Debug.Log("Reward= " + enemyCount);
            int rewardMoney = Waves[cURRENT_wAVE].Enemy_level * (Waves[cURRENT_wAVE].Reward * 10) * enemyCount;
            Debug.Log("Reward_money= " + rewardMoney);
            int newTotal = total_Money + rewardMoney;
            SaveGame.savetotalRupee(newTotal, 1);
            ScoreManager.update_Coins_text();
            WaveComplete_Text_Assets[4].text = "REWARD - " + rewardMoney.ToString() + " COINS";
            // On the last wave the Next button is hidden, Close is shown and the automatic advance
            // is cancelled.
            if (All_Waves_Completed)
            {
                WaveComplete_Text_Assets[0].text = "FINAL WAVE COMPLETED";
                NextWaveButton.SetActive(false);
                CloseButton.SetActive(true);
                Show_Wave_Complete_Panel = false;
            }
        }

        public void Close_WavePanel()
        {
            WaveComplete_Panel_Extras.SetActive(false);
        }

        /// <summary>
        /// Stores waveTimePassed × 9999 under the wave key when the loaded best is 0 (no record) or
        /// when the new time is shorter. Example: an old best of 42.0 and a new time of 38.5 stores
        /// 384961.5 and shows the new-best text.
        /// </summary>
        public void Save_Wave_Best_time()
        {
            string waveKey = create_Wave_Key();
            float currentTime = waveTimePassed;
            float storedTime = currentTime * 9999;
            Debug.Log("Current best Time Of wave = " + storedTime / 9999);
            float oldBestTime = Load_Wave_Best_time();
            Debug.Log("Old best Time Of wave = " + oldBestTime);
            if (oldBestTime == 0)
            {
                SaveGame.set_Best_Time(storedTime, waveKey);
                WaveComplete_Text_Assets[3].text = "NEW BEST TIME";
            }
            if (oldBestTime > currentTime)
            {
                SaveGame.set_Best_Time(storedTime, waveKey);
                WaveComplete_Text_Assets[3].text = "NEW BEST TIME";
            }
        }

        /// <summary>
        /// Builds the storage key from the saved level, saved mission and cURRENT_wAVE, so each
        /// combination keeps its own best time. Example numeric parts: wave 2 → "198", mission 3 →
        /// "264", level 1 → "77", joined around the fixed text.
        /// </summary>
        public string create_Wave_Key()
        {
            int level = SaveGame.loadcurrentlevel();
            int mission = SaveGame.loadcurrentmiss();
            int wave = cURRENT_wAVE;
            string keyBody = "11:" + level + "(99#&*_" + mission + "+))(*%$" + wave + "#@((__^%";
            string wavePart = (wave * 99).ToString();
            string missionPart = (mission * 88).ToString();
            string levelPart = (level * 77).ToString();
            string waveKey = wavePart + keyBody + missionPart + levelPart;
            Debug.Log("Current Wave Key = " + waveKey);
            return waveKey;
        }

        /// <summary>
        /// Divides the stored value by 9999 to undo the scaling in Save_Wave_Best_time; a result of
        /// 0 is treated there as no record.
        /// </summary>
        public float Load_Wave_Best_time()
        {
            string waveKey = create_Wave_Key();
            float storedTime = SaveGame.get_Best_Time(waveKey);
            Debug.Log("ccc_wave_best_time = " + storedTime);
            float bestTime = storedTime / 9999;
            Debug.Log("final_Best_Time_Wave = " + bestTime);
            return bestTime;
        }

        /// <summary>
        /// Caches components before any Start runs. GameObject.Find returns null when no active
        /// object has that name, so "Objectives", "MenuCanvas" and "AnimateText" must exist and
        /// Player must be assigned, or the GetComponent calls throw.
        /// </summary>
        void Awake()
        {
            currentmisss = SaveGame.loadcurrentmiss();
            Mode = SaveGame.loadgamemode();

            if (Mode == 0)
            {
                tutorial = true;
            }
            else
            {
                tutorial = false;
            }

            value_Setter = GetComponent<ChangeObjective>();

            objecTives = GameObject.Find("Objectives");
            scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();

            healthscript = Player.GetComponent<PlayerHealth>();

            script_Pause = GameObject.Find("MenuCanvas").GetComponent<PauseManager>();
            animateText = GameObject.Find("AnimateText");
            scriptAnimate = animateText.GetComponent<AnimateTexts>();

        }



        // Use this for initialization
        void Start()
        {
            // The full-version flag depends only on whether the stored string equals a fixed
            // value; any other value, including a missing key, gives false.
            string ID_Key = PlayerPrefs.GetString("ehemagarupah");
            if (ID_Key == "ehemagayanluklibah")
            {
                is_Full_Version = true;
                Debug.Log("yes is Full Version");
            }
            else
            {
                is_Full_Version = false;
                Debug.Log("no is not Full Version");
            }


            // EnemyManager must be found before the survival setup below writes its flags.
            scriptEnemy = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();



            // Automatic survival start: shows the wave panel, sets EnemyManager's autoSpawn off
            // and its run, walk and shoot checks on, then SetupA begins the first countdown.
            if(is_Survival_Mode)
            {
                if(!Survival_Start_Manual)
                {
                    WavePanel.SetActive(true);

                    
                    scriptEnemy.autoSpawn = false;
                    scriptEnemy.enemyRuncheck = true;
                    scriptEnemy.enemywalkcheck = true;
                    scriptEnemy.enemyShootcheck = true;
                    

                    SetupA();
                }
            }



            healthscript = Player.GetComponent<PlayerHealth>();
            ActiveMission = SaveGame.loadcurrentmiss();
            // Saved by NextMission as the mission to load next.
            next_Mission = ActiveMission + 1;

            // A value of 0 refreshes the soul text and slider from the saved total without sound,
            // though it still adds one to TotalSoulsinThisMission.
            AddSouls(0);

            check_Mission_State();
        }

        /// <summary>
        /// Pays Gift_Money once per Mission_ID. Example: gift 500 and saved coins 1200 give a saved
        /// total of 1700 and the flag set to 1; later runs only log the state.
        /// </summary>
        void check_Mission_State()
        {

            Mission_State = PlayerPrefs.GetInt(Mission_ID, 0);
            int total_Money = SaveGame.loadtotalRupee();

            Gift_Money = Gift_Money + total_Money;

            if (Mission_State == 0)
            {
                Debug.Log("State =============================================== " + Mission_State);
                SaveGame.savetotalRupee(Gift_Money, 1);
                ScoreManager.update_Coins_text();
                PlayerPrefs.SetInt(Mission_ID, 1);

            }
            else
            {

                Debug.Log("State =============================================== " + Mission_State);
            }
        }

        /// <summary>
        /// Type picks the payment: 50 souls, 1000 coins, 1 a rewarded ad. Inside a branch Type is
        /// reassigned to the unit price (10 or 200), which also keeps the later branches from
        /// matching. Stop_count is set here and cleared again by showLabel and the ad callbacks.
        /// </summary>
        public void Respawn(int Type)
        {
            healthscript.Stop_count = true;

            if (Type == 50)
            {

                // Example: a third soul rebirth raises Souls_used to 3 and needs 30; with 25
                // saved, Souls_used drops back to 2 and the rebirth shop opens instead of
                // reviving.
                Type = 10;
                int total_Souls = SaveGame.loadstats("TotalSouls");
                Souls_used = Souls_used + 1;
                Souls_needed = Type * Souls_used;
                if (total_Souls < Souls_needed)
                {
                    Souls_used = Souls_used - 1;
                    script_Pause.EnableDisableCanvas();
                    script_Pause.Show_Rebirth_Shop();
                }
                else
                {
                    total_Souls = total_Souls - Souls_needed;
                    SaveGame.savestats(total_Souls, "TotalSouls");
                    Soulstext.text = total_Souls.ToString();
                    healthscript.Rebirth();
                }
                // Shows the price of the next soul rebirth, 10 × (Souls_used + 1).
                Rebirth_Souls_Text.text = (Type * (Souls_used + 1)).ToString();
            }
            if (Type == 1000)
            {

                // Coin prices run 200, 400, 800… as Coins_used goes 0 → 1 → 2 → 4; on a shortfall
                // the step is undone (1 back to 0, otherwise halved) and the shop opens.
                Type = 200;

                int total_Mony = SaveGame.loadtotalRupee();
                if (Coins_used == 0)
                {
                    Coins_used = Coins_used + 1;
                    Debug.Log("Coins Used = " + Coins_used);
                }
                else
                {
                    Coins_used = Coins_used * 2;
                    Debug.Log("Coins Used = " + Coins_used);
                }
                Coins_needed = Type * Coins_used;
                if(total_Mony < Coins_needed)
                {
                    if (Coins_used == 1)
                    {
                        Coins_used = Coins_used - 1;
                        Debug.Log("Coins Used = " + Coins_used);
                    }
                    else
                    {
                        Coins_used = Coins_used / 2;
                        Debug.Log("Coins Used = " + Coins_used);
                    }
                    
                    Debug.Log("stop counting");
                    script_Pause.EnableDisableCanvas();
                    Debug.Log("Canvas enable disable");
                    
                    script_Pause.Show_Rebirth_Shop();
                    Debug.Log("Coins Used = " + Coins_used);
                }
                else
                {
                    total_Mony = total_Mony - Coins_needed;
                    SaveGame.savetotalRupee(total_Mony, 1);
                    ScoreManager.update_Coins_text();
                    healthscript.Rebirth();
                    Debug.Log("Coins Used = "+Coins_used);
                }
                // Label shows the next price; e.g. after paying 400 with Coins_used 2 it shows 200
                // × 4 = 800, and with Coins_used 0 it shows 200.
                if (Coins_used != 0)
                {
                    Rebirth_Coins_Text.text = (Type * (Coins_used * 2)).ToString();
                    Debug.Log("Coins Used = " + Coins_used);
                }
                else
                {
                    Rebirth_Coins_Text.text = "200";
                    Debug.Log("Coins Used = " + Coins_used);
                }

                

            }


            if (Type == 1)
            {



                ShowRewardedAd();

            }

        }

        /// <summary>
        /// Uses the Unity Ads "rewardedVideo" placement with HandleShowResult as callback; when no
        /// ad is ready, showLabel shows a message and restarts the death timer.
        /// </summary>
        public void ShowRewardedAd()
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                showLabel("Ads Not Ready Check Your Connection",1);
            }
        }

        /// <summary>
        /// The parameters b and c hide the fields of the same names. c equal to 1 toggles the pause
        /// canvas, b is shown through AnimateTexts, and PlayerHealth resumes with Stop_count false
        /// and death_Time 4.
        /// </summary>
        public void showLabel(string b,int c) {

            Debug.Log("stop counting");
            if (c == 1)
            {
                script_Pause.EnableDisableCanvas();
            }
            Debug.Log("Canvas enable disable");
            
            
            Text textObjective = animateText.GetComponent<Text>();
            textObjective.text = b;
            scriptAnimate.FireAnimation(string.Empty);

            healthscript.Stop_count = false;
            healthscript.death_Time = 4;

        }
        /// <summary>
        /// Uses the same text animation as showLabel but leaves the canvas and player health alone.
        /// </summary>
        public void ErrorWeaponLocked()
        {
            Text textObjective = animateText.GetComponent<Text>();
            textObjective.text = "Weapon Not Unlocked Reverting To Base Weapon";
            scriptAnimate.FireAnimation(string.Empty);
        }
        /// <summary>
        /// Only a finished ad counts toward revival through AdsManager; skipped or failed ads
        /// toggle the canvas back and restart the death timer at 4.
        /// </summary>
        void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    AdsManager();

                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    script_Pause.EnableDisableCanvas();
                    healthscript.Stop_count = false;
                    healthscript.death_Time = 4;

                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    script_Pause.EnableDisableCanvas();
                    healthscript.Stop_count = false;
                    healthscript.death_Time = 4;
                    break;
            }
        }

        /// <summary>
        /// Example: with AdsToWatch 1, the first finished ad makes the count 1, shows "0 Ad Left To
        /// Watch", then revives and raises AdsToWatch to 2. At the next death, the first ad shows
        /// "1 Ad Left To Watch"; the second also halves Coins_used and lowers Souls_used, revives,
        /// and raises the requirement to 3.
        /// </summary>
        public void AdsManager()
        {
            if (TotalAdsWatched < AdsToWatch)
            {
                Debug.Log("Ads Available");
                TotalAdsWatched = TotalAdsWatched + 1;
                // From the second ad of a round, the coin and soul counters are reduced, lowering
                // the next rebirth prices.
                if (TotalAdsWatched > 1)
                {
                    if (Coins_used == 0)
                    {
                        Debug.Log("Ads equaled ///////////////////////////////////////////////////////////");
                    }
                    else
                    {
                        Debug.Log("Ads Halfed ///////////////////////////////////////////////////////////");
                        Debug.Log("Coins Used = " + Coins_used);
                        Rebirth_Coins_Text.text = (200 * Coins_used).ToString();
                        Coins_used = Coins_used / 2;
                        tempDivide = true;
                    }
                    if (Souls_used != 0)
                    {
                        Rebirth_Souls_Text.text = (10 * Souls_used).ToString();
                        Souls_used = Souls_used - 1;
                        tempDivide = true;
                    }

                }
                int itemsLeftToWatch = AdsToWatch - TotalAdsWatched;
                // Picks plural or singular wording; with one or zero left the singular form is
                // used.
                if (itemsLeftToWatch > 1)
                {
                    showLabel(itemsLeftToWatch + " Ads Left To Watch",1);
                    Rebirth_Ads_text.text = "Watch " + itemsLeftToWatch + " Ads";
                }
                else
                {
                    showLabel(itemsLeftToWatch + " Ad Left To Watch",1);
                    Rebirth_Ads_text.text = "Watch " + itemsLeftToWatch + " Ad";
                }
            }
            // Enough ads watched: revive, reset the count and require one more ad next time.
            if (TotalAdsWatched == AdsToWatch)
            {
                showLabel("Reviving Player",1);
                Debug.Log("Reviving Player");
                AdsToWatch = TotalAdsWatched + 1;
                TotalAdsWatched = 0;
                Rebirth_Ads_text.text = "Watch " + AdsToWatch + " Ads";
                healthscript.Rebirth();
            }
        }

        /// <summary>
        /// Each Add method reloads its saved counter, adds one and saves it back, so the public
        /// fields mirror the saved value after a call.
        /// </summary>
        public void AddEternalStones()
        {
            TotalEternalStones = SaveGame.loadstats("Stone");

            TotalEternalStones = TotalEternalStones + 1;
            SaveGame.savestats(TotalEternalStones, "Stone");
        }
        public void AddBosskills()
        {

            TotalBossKilled = SaveGame.loadstats("Boss");

            TotalBossKilled = TotalBossKilled + 1;
            BosskilledInThisLevel = BosskilledInThisLevel + 1;
            SaveGame.savestats(TotalBossKilled, "Boss");
        }
        public void AddEnemykills()
        {
            TotalKills = SaveGame.loadstats("TotalKills");

            TotalKills = TotalKills + 1;
            TotalkilledinThisMission = TotalkilledinThisMission + 1;
            SaveGame.savestats(TotalKills, "TotalKills");
        }
        public void EnemykillsObjChanged()
        {//if mission changes call this method.


            TotalkilledinThisMission = 0;
        }

        public void AddFriendSaved()
        {
            TotalfriendsSaved = SaveGame.loadstats("TotalFriends");
            TotalfriendsSaved = TotalfriendsSaved + 1;
            TotalfriendsSavedinThisMission = TotalfriendsSavedinThisMission + 1;
            SaveGame.savestats(TotalfriendsSaved, "TotalFriends");
        }
        public void FriendSavedChanged()
        {//if mission changes call this method.


            TotalfriendsSavedinThisMission = 0;
        }

        public void AddBuildDestroyed()
        {
            TotalbuildingsDestroyed = SaveGame.loadstats("TotalBuilds");
            TotalbuildingsDestroyed = TotalbuildingsDestroyed + 1;
            TotalbuildingsDestroyedinThisMission = TotalbuildingsDestroyedinThisMission + 1;
            SaveGame.savestats(TotalbuildingsDestroyed, "TotalBuilds");
        }
        public void BuildDestroychanged()
        {//if mission changes call this method.


            TotalbuildingsDestroyedinThisMission = 0;
        }

        /// <summary>
        /// Plays the soul clip only for a nonzero value, adds it to the session and saved totals,
        /// and updates the text and slider. TotalSoulsinThisMission rises by one per call, whatever
        /// the value.
        /// </summary>
        public void AddSouls(int value)
        {
            if(value != 0)
            {
                efxSource.clip = soulClip;
                efxSource.Play();
            }
            Souls = Souls + value;
            TotalSouls = SaveGame.loadstats("TotalSouls");
            TotalSouls = TotalSouls + value;
            TotalSoulsinThisMission = TotalSoulsinThisMission + 1;
            Soulstext.text = TotalSouls.ToString();
            SoulSlider.value = TotalSouls;
            SaveGame.savestats(TotalSouls, "TotalSouls");
        }

        /// <summary>
        /// Saves mode 1, which Awake reads as non-tutorial on the next load.
        /// </summary>
        public void ChangegameMode()
        {
            SaveGame.savegamemode(1);
        }

        void Moniter()
        {
        }

        public void grtObjectives()
        {

        }

        /// <summary>
        /// Example: startingHealth 100, currentHealth 60 and score 500 give a difference of 40,
        /// Totalscore 500 + 60 = 560 and income 560 + 40 = 600. Objective bonuses are then added to
        /// income, the sum is saved to the coin total, the high score is updated, and the score
        /// count-up starts through cheking.
        /// </summary>
        public void CalculateFinalscore()
        {

            int currentmoney = SaveGame.loadtotalRupee();
            Debug.Log("current money = " + currentmoney);





            totalplayerhealth = healthscript.startingHealth;
            Debug.Log("totalplayerhealyh = " + totalplayerhealth);
            Currentplayerahealth = healthscript.currentHealth;
            Debug.Log("currentplayerhealth = " + Currentplayerahealth);
            differenceplayerhealth = totalplayerhealth - Currentplayerahealth;
            Debug.Log("differenceplayerhealth = totalplayerhealth - Currentplayerahealth == " + differenceplayerhealth);

            GameScore = ScoreManager.score;
            Debug.Log("Game Score = " + GameScore);
            Totalscore = GameScore + ((totalplayerhealth - differenceplayerhealth));
            Debug.Log("Totalscore = (GameScore) + ((totalplayerhealth - differenceplayerhealth) ) == " + Totalscore);



            // Totalscore equals GameScore plus current health, so this branch holds whenever
            // current health is not negative, giving income = GameScore + startingHealth.
            if (Totalscore >= GameScore)
            {
                income = (Totalscore + differenceplayerhealth);
                Debug.Log("income = Totalscore + differenceplayerhealth ==" + income);
            }
            else
            {
                income = ((GameScore - Totalscore) * (Currentplayerahealth * 10)) / 1000;
                Debug.Log("income = ((GameScore - Totalscore) *(Currentplayerahealth* 10)) / 1000 == " + income);
            }
            // bonus must be at least as long as the selected objective array, since each index is
            // copied from ObjectiveMultiple.Bonusvalue.
            int numberOfObjectives = 0;
            if(is_Survival_Mode)
            {
                numberOfObjectives = scriptobjectives.multipleSurvivalObjectiveToEnable.Length;
            }
            else
            {
                numberOfObjectives = scriptobjectives.multipleObjectiveToEnable.Length;
            }
            for (int i = 0; i < numberOfObjectives; i++)
            {

                bonus[i] = scriptobjectives.Bonusvalue[i];


                Debug.Log("bonus" + i + "  = " + bonus[i]);


            }
            // Zero or negative bonuses become 1, so each objective without a bonus still adds 1 to
            // income.
            for (int i = 0; i < bonus.Length; i++)
            {

                if (bonus[i] <= 0)
                {

                    bonus[i] = 1;
                    Debug.Log("bonus" + i + "  = " + bonus[i]);
                }
            }
            int totalbonus = bonus[0] + bonus[1] + bonus[2] + bonus[3];


            Debug.Log("totalbonus = bonus [0] + bonus [1] + bonus [2] + bonus [3] == " + totalbonus);
            income = income + totalbonus;

            Debug.Log("income = income + totalbonus == " + income);

            missionstatsText.text = "Mission Complete ";


            // A dead player's score shows as 1 with the failed text; income is left as computed.
            if (Currentplayerahealth <= 0)
            {
                Totalscore = 1;
                missionstatsText.text = "Mission Falied ";
            }

            scoreText.text = Totalscore.ToString();

            Debug.Log("score = " + Totalscore);

            CoinText.text = income.ToString();
            Debug.Log("income = " + income);


            int totalmoney = currentmoney + income;
            Debug.Log("Total Money = " + totalmoney);
            int settype = 8;
            if (totalmoney > 99999)
            {
                settype = 9;
            }
            settype = 1;
            Debug.Log("Setting Type = " + settype);
            SaveGame.savetotalRupee(totalmoney, settype);
            // Only a score above the saved high score replaces it.
            if (Totalscore > SaveGame.loadstats("Highscore"))
            {
                SaveGame.savestats(Totalscore, "Highscore");
            }

            // Sets the count-up target; cheking then sets Check so Update animates the score.
            TotalscoreAnimate = Totalscore;

            cheking();
            efxSource.Play();
        }

        /// <summary>
        /// Example: level 3 gives a bonus of 300 and marks row i Completed; CalculateFinalscore
        /// later overwrites bonus[i] from ObjectiveMultiple for indices below the objective count.
        /// </summary>
        public void setBonus(int i, int level)
        {

            bonus[i] = level * 100;
            objectives[i].SetActive(true);
            objectiveBonusText[i].enabled = true;


            objectivenamecontenttext[i].enabled = true;
            objectiveStateText[i].enabled = true;
            objectiveBonusText[i].text = bonus[i].ToString();
            objectiveStateText[i].text = "Completed";
        }
        /// <summary>
        /// Saves the next mission and restores normal time, then ShowAd loads scene 1 after the ad.
        /// </summary>
        public void NextMission()
        {



            SaveGame.savecurrentmiss(next_Mission);

            Time.timeScale = 1;
            leveltoloadafterad = 1;
            ShowAd();
        }

        /// <summary>
        /// Saves ActiveMission again so the same mission is loaded, then ShowAd loads scene 1.
        /// </summary>
        public void Retry()
        {

            Time.timeScale = 1;
            currentmisss = SaveGame.loadcurrentmiss();
            SaveGame.savecurrentmiss(ActiveMission);
            leveltoloadafterad = 1;
            ShowAd();
        }

        /// <summary>
        /// Restores normal time and has ShowAd load scene 0.
        /// </summary>
        public void mainmenu()
        {

            Time.timeScale = 1;
            leveltoloadafterad = 0;
            ShowAd();
        }

        public void PlaySingle(AudioClip clip)
        {

            //Set the clip of our efxSource audio source to the clip passed in as a parameter.
            efxSource.clip = clip;

            //Play the clip.
            efxSource.Play();
        }

        //RandomizeSfx applies the current pitch and lowers it for the next call
        public void RandomizeSfx()
        {

            // Example: highPitchRange 1.05 and lowPitchRange 0.95 set the pitch to 1.05 and leave
            // 0.10, so the next call sets 0.10 and leaves -0.85; animatenumbers sets
            // highPitchRange back to 9 when a count finishes.
            efxSource.pitch = highPitchRange;
            highPitchRange -= lowPitchRange;
        }



        /// <summary>
        /// Same mm:ss.ss format as float_To_Time, but written into WaveTime and stored in the
        /// minutes and seconds fields.
        /// </summary>
        private void Timer(float time_to)
        {

            minutes = ((int)time_to / 60).ToString("00");
            seconds =  (time_to % 60).ToString("00.00");
            WaveTime.text = minutes + ":" + seconds;
        }
        /// <summary>
        /// The survival block runs the countdown, wave timer and completion wait in turn; the
        /// end-screen count-ups below run in any mode.
        /// </summary>
        private void Update()
        {

            if(is_Survival_Mode)
            {
                if (Time_Started)
                {

                    // Shows the seconds left, wave_Time - at, each frame of the countdown.
                    at += Time.deltaTime;
                    Timer(wave_Time - at);
                    WaveText.text = "Starting Wave " + (cURRENT_wAVE + 1);

                    hide_Best_Time();
                    start_time = wave_Time - at;
                    // Each beep fires only on the frame where the time left crosses 3, 2 or 1;
                    // e.g. 3.02 left, then a 0.05 s frame gives 2.97 ≤ 3 with 3.02 > 3, so it
                    // plays once.
                    if(start_time <= 3.0 && start_time + Time.deltaTime > 3.0)
                    {
                        WaveSound.clip = Wave_Starting_Clip;
                        WaveSound.Play();
                        Debug.Log("Played");
                    }
                    if (start_time <= 2.0 && start_time + Time.deltaTime > 2.0)
                    {
                        WaveSound.clip = Wave_Starting_Clip;
                        WaveSound.Play();
                        Debug.Log("Played");
                    }
                    if (start_time <= 1.0 && start_time + Time.deltaTime > 1.0)
                    {
                        WaveSound.clip = Wave_Starting_Clip;
                        WaveSound.Play();
                        Debug.Log("Played");
                    }
                    // Countdown over: reset the counter, start the wave timer and let
                    // ChangeObjective begin the wave.
                    if (at >= wave_Time)
                    {


                        
                        
                        Time_Started = false;
                        at = 0;
                        waveTimePassed = 0;
                        WaveStarted = true;
                        WaveSound.clip = Wave_Started_Clip;
                        WaveSound.Play();
                        WaveText.text = "Wave " + (cURRENT_wAVE + 1);


                        value_Setter.On_Timer_End();


                    }

                }
                if (WaveStarted)
                {

                    waveTimePassed += Time.deltaTime;

                    // Adds the running elapsed value each frame, not the frame delta.
                    Total_Wave_time += waveTimePassed;
                    Timer(waveTimePassed);




                }

                // Once Cat reaches 5 seconds StartnextWave begins the next countdown; the Next
                // button can start it earlier.
                if (Show_Wave_Complete_Panel)
                {
                    Cat += Time.deltaTime;

                    if (Cat >= 5.0f && Cat <= 7.0f)
                    {

                        NextWaveButton.SetActive(true);
                    }

                    if (Cat >= 5.0f)
                    {
                        Cat = 0;
                        StartnextWave();
                    }
                }
            }


            // Each count-up runs every frame while its flag is set; the score finishing switches
            // to the coin count.
            if (Check == "true")
            {
                animatenumbers(0, scoreanimate, TotalscoreAnimate);
            }

            if (Chec == "coin")
            {
                animatenumbers(0, coinanimate, income);



            }



        }


        /// <summary>
        /// Clears the wait state and the new-best marker, hides the panel and button, and starts
        /// the next countdown through SetupA.
        /// </summary>
        public void StartnextWave()
        {
            Show_Wave_Complete_Panel = false;
            Cat = 0;
            SetupA();
            WaveComplete_Text_Assets[3].text = string.Empty;
            WaveComplete_Panel_Extras.SetActive(false);
            NextWaveButton.SetActive(false);

        }
        /// <summary>
        /// Called every frame: a = b + deltaTime × speed is shown rounded, and speed is chosen from
        /// thresholds on a. Example: a = b = 1 with speed 100 and a 0.02 s frame gives a = 3, which
        /// sets speed 1000, so the next frame reaches 23.
        /// </summary>
        public void animatenumbers(float value, Text Animate, float valueanimate)
        {

            if (value == 0)
            {

                valuetoshow = valueanimate;

                value = valuetoshow;

            }

            a = (Time.deltaTime * speed) + b;
            Animate.text = Mathf.RoundToInt(a).ToString();
            if (a <= 250)
            {
                speed = 10;
            }
            if (a <= 500)
            {
                speed = 500;
            }
            if (a <= 1000)
            {
                speed = 1000;
            }
            if (a >= 1000)
            {
                speed = 10000;
            }
            if (a >= 10000)
            {
                speed = 100000;
            }
            if (a >= 100000)
            {
                speed = 1000000;
            }
            if (a >= 1000000)
            {
                speed = 10000000;
            }
            if (a >= 10000000)
            {
                speed = 100000000;
            }
            // At or past the target the sound stops, the display is clamped to the target and
            // speed drops to 0.
            if (a >= value)
            {
                //stop sound
                efxSource.Stop();
                highPitchRange = 9;
                speed = 0;
                a = value;
                // Only the first finish (Chec "false") restarts the counter through cheking;
                // setting Check to "false" afterwards stops the score count and leaves the coin
                // count running.
                if (Chec == "false")
                {
                    cheking();
                    Check = "false";
                    Chec = "coin";
                }
            }
            // Carries this frame's value into the next call.
            b = a;
            RandomizeSfx();
        }

        /// <summary>
        /// Restarts the counter at 1 with speed 100 and sets Check to "true"; when animatenumbers
        /// calls it, the caller then sets Check back to "false".
        /// </summary>
        public void cheking()
        {
            a = 1;
            b = 1;
            speed = 100;
            Check = "true";

            efxSource.Play();


        }


        /// <summary>
        /// For a non-full version with an ad ready, the scene loads from HandleadShowResult once
        /// the ad ends; otherwise a message is shown and the scene loads at once.
        /// </summary>
        public void ShowAd()
        {
            if (Advertisement.IsReady("rewardedVideo") && is_Full_Version == false)
            {
                var options = new ShowOptions { resultCallback = HandleadShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                showLabel("Ads Not Ready Check Your Connection",1);
                Application.LoadLevel(leveltoloadafterad);
            }

        }


        /// <summary>
        /// Every result, including skipped and failed, loads the scene chosen in
        /// leveltoloadafterad.
        /// </summary>
        void HandleadShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");

                    Application.LoadLevel(leveltoloadafterad);

                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");

                    Application.LoadLevel(leveltoloadafterad);

                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");

                    Application.LoadLevel(leveltoloadafterad);

                    break;
            }
        }
    }
}

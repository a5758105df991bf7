/*
 * Drives the in-game pause, store, quality, mission-result and rebirth panels on one canvas.
 * Escape toggles pause through Update unless LockEscape is set. The mission and rebirth screens
 * set LockEscape, and only hideRebirth clears it. Time.timeScale is 0 while paused, and several
 * methods flip canvas.enabled rather than set it, so the resulting visibility depends on the prior
 * state.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;


namespace CompleteProject
{
    public class PauseManager : MonoBehaviour
    {

        private Canvas canvas;

        public GameObject PausePanel, MissionPanel,StorePanel;
        public GameObject NextMissionButton, Rebirthpanel, RebirthButton;

        public GameObject qUALITYpANEL;

        GameObject Button_Shop;
        public Text countDown;

         /// <summary>
         /// Mission index read once in Awake; ShowMissionFailScreen saves from this cached value,
         /// not from a fresh load.
         /// </summary>
         int currentmissss;

        public IngameStore store;

        /// <summary>
        /// Paused_Game tracks only Escape-driven pauses; Pause() changes timeScale without touching
        /// it.
        /// </summary>
        bool Paused_Game = false, LockEscape = false;
        /*can use this to kale sure when to show something in anotther scrip*/
        public bool Store_State = false;

        void Awake()
        {
            // Shown at load and hidden again three seconds later by the Invoke in Start.
            qUALITYpANEL.SetActive(true);

            currentmissss = SaveGame.loadcurrentmiss();

            // GameObject.Find returns only active objects, so the shop button must be active when
            // the scene starts.
            Button_Shop = GameObject.Find("Shop_Button");
        }

        // Use this for initialization
        void Start()
        {
            canvas = GetComponent<Canvas>();

            
            // Falls back to a name lookup only when nothing was assigned in the Inspector.
            if (Rebirthpanel == null)
            {
                Rebirthpanel = GameObject.Find("RebirthPanel");
            }
            // Activated briefly because GetComponentInChildren skips inactive objects by default
            // and would not find the countdown Text.
            Rebirthpanel.SetActive(true);

            RebirthButton = GameObject.Find("RebirthButton");

            countDown = Rebirthpanel.GetComponentInChildren<Text>();

            // The panel starts hidden once its references are cached.
            Rebirthpanel.SetActive(false);
            
            Invoke("HideQualityPanel", 3.0f);


        }

        void Update()
        {

            // Ignored while a mission-result or rebirth screen has locked Escape.
            if (Input.GetKeyDown(KeyCode.Escape) && !LockEscape)
            {
                // Pauses only from plain gameplay. Any press while paused or while the store is
                // open takes the else branch and resumes.
                if (!Paused_Game && !Store_State)
                {
                    HideShopButton();
                    PausePanel.SetActive(true);
                    Paused_Game = true;
                }
                else
                {
                    ShowShopButton();
                    qUALITYpANEL.SetActive(false);
                    PausePanel.SetActive(false);
                    Paused_Game = false;
                }

                // Resuming also closes the store state, so the next Escape pauses again.
                if (!Paused_Game)
                {
                    if (Store_State)
                    {
                        Store_State = false;
                    }
                }

                // Flips on every accepted Escape, so the canvas alternates between shown and
                // hidden with each press.
                canvas.enabled = !canvas.enabled;
                StorePanel.SetActive(false);
                MissionPanel.SetActive(false);
                qUALITYpANEL.SetActive(false);

                
                // timeScale 0 freezes time-scaled updates such as movement and Invoke timers while
                // the pause panel is up.
                Time.timeScale = Paused_Game ? 0 : 1;
                // Called on every accepted Escape, whether pausing or resuming.
                PlayerHealth.LooseImmortality();
            }
        }

        void HideQualityPanel()
        {
            qUALITYpANEL.SetActive(false);
        }

        public void ShowQuality()
        {

            PausePanel.SetActive(false);
            StorePanel.SetActive(false);
            MissionPanel.SetActive(false);
            qUALITYpANEL.SetActive(true);
        }

        /// <summary>
        /// Toggles time directly: 0 becomes 1, and any other value, 1 included, becomes 0.
        /// </summary>
        public void Pause()
        {
            if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
        }

        public void show_Shop()
        {

            // Opening does not change timeScale. Closing forces it back to 1 even if the game was
            // paused before.
            if (!Store_State)
            {
                PausePanel.SetActive(false);
                StorePanel.SetActive(true);
                canvas.enabled = true;
                Store_State = true;
                store.ShowAnimation();
            }
            else
            {
                Time.timeScale = 1;
                Store_State = false;
                store.HideAnimation();
            }
        }

        /// <summary>
        /// Opens the store without the canvas or pause-panel changes that show_Shop makes.
        /// </summary>
        public void Show_Rebirth_Shop()
        {

            Debug.Log("strting shop");

            StorePanel.SetActive(true);

            Store_State = true;
            Debug.Log("shop started");
            store.ShowAnimation();
            Debug.Log("shop animation played");
        }

        public void Hide_Rebirth_Shop()
        {
            store.HideAnimation();
        }

        public void EnableDisableCanvas()
        {
            canvas.enabled = !canvas.enabled;
        }


        public void ShowMissionOutScreen()
        {
            PausePanel.SetActive(false);
            StorePanel.SetActive(false);
            MissionPanel.SetActive(true);

            NextMissionButton.SetActive(true);

            RebirthButton.SetActive(false);

            // Toggles rather than enables, so if the canvas was already visible this call hides
            // it.
            canvas.enabled = !canvas.enabled;

            LockEscape = true;
        }

        public void ShowMissionFailScreen()
        {
            PausePanel.SetActive(false);
            StorePanel.SetActive(false);
            MissionPanel.SetActive(true);

            NextMissionButton.SetActive(false);

            RebirthButton.SetActive(true);

            // Saves the cached index plus one, e.g. 3 loaded in Awake saves 4. Repeated calls keep
            // saving 4.
            SaveGame.savecurrentmiss(currentmissss + 1);
            LockEscape = true;
        }

        public void HideShopButton()
        {
        
            StorePanel.SetActive(false);
            Button_Shop.SetActive(false);

        }

        public void ShowShopButton()
        {
            StorePanel.SetActive(false);
            Button_Shop.SetActive(true);

        }

        public void showRebirth()
        {
            canvas.enabled = !canvas.enabled;

            HideShopButton();
            Rebirthpanel.SetActive(true);


            // Escape stays locked until hideRebirth runs.
            LockEscape = true;
        }


        public void hideRebirth()
        {
            Button_Shop.SetActive(true);
            Rebirthpanel.SetActive(false);

            LockEscape = false;
            // Clears the countdown so stale numbers are not shown next time the panel opens.
            countDown.text = string.Empty;
        }

        public void countValue(int a)
        {
            // Writes the number as plain text, e.g. 5 shows "5".
            countDown.text = a.ToString();
        }

        /// <summary>
        /// Leaves LockEscape unchanged.
        /// </summary>
        public void HideMissionFailScreen()
        {
            PausePanel.SetActive(false);
            StorePanel.SetActive(false);
            MissionPanel.SetActive(false);

            NextMissionButton.SetActive(false);
            Rebirthpanel.SetActive(false);
        }

        public void Quit()
        {
            Application.Quit();
        }
    }
}

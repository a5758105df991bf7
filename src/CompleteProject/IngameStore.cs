namespace CompleteProject
    {
    using UnityEngine.UI;
    using UnityEngine;
    /// <summary>
    /// Shop pages are indexed by Active_Content: 0 Boost, 1 Special, 2 Coins. A purchase takes two
    /// calls. Set_Item_Cost_Index sets CanBuy after paying, then Buy uses CanBuy once.
    /// </summary>
    public class IngameStore : MonoBehaviour
{

        //int 0 = Boost
        //int 1 = Special
        //int 2 = Coins

        #region Variables
        public int Activation_Condition;//Number of contents to be activated on page 1
        /// <summary>
        /// Contents, BasicUi and Elements share the page index, so BasicUi and Elements need an
        /// entry for every page index passed to ActivateContent.
        /// </summary>
        public GameObject[] Contents;//Button Container for each page

        public GameObject[] BasicUi;//Contents of the page normal UI Canvas
        public GameObject[] Elements;//Contents of the page content UI Canvas
        public GameObject[] Enter_Button;
        public GameObject[] EnterButton_Text;
        public GameObject Exit_Button;//Exit specific for each page

        /// <summary>
        /// Indexed by the CostIndex given to Set_Item_Cost_Index. EncryptCosts stores one set of
        /// keys per entry.
        /// </summary>
        public int[] cost;//Cost of each item

        public Text Coin_text, Armor_text;//text which will hold the currency text if you use PlayerPrefs for currency

        protected int Item_Cost;//Reference to the cost of the item
        int Active_Content;//Reference to the active page. type value found above
        /// <summary>
        /// Set only by Set_Item_Cost_Index after payment. Cleared by the Buy call that uses it.
        /// </summary>
        bool CanBuy = false;//Known as well if money is legit
        Canvas canvas;//Reference to where the store page is hosted

        public PlayerHealth script_PlayerHealth;//Reference to my player health script, this is just to show how you to connect a script for the player to be immortal
        public PlayerShooting script_PlayerShoot;
        PauseManager script_Pause;//Reference to my pause script

        Khariddari Scpur;
        Animator anim;//Reference to the animator of the page
        #endregion

        [SerializeField]
        private string key;
        [SerializeField]
        private string salt;

        #region Independent Functions
        /// <summary>
        /// Refreshes the contents of the page after button 1 is pressed
        /// </summary>
        void RefreshOnLevelUp()//This just checks the value of the activation condition to activate the content on page 1
        {
           
                // Every page is offered, but only indices up to Activation_Condition are switched
                // on. Pages above it are left as they are.
                for (int i = 0; i < Contents.Length; i++)
                {
                    ActivateContent_Type(i);
                }
            
        }

        /// <summary>
        /// Intialization: Gets Necessary Components
        /// </summary>
        void Awake()//Gets Components
        {
            anim = GetComponent<Animator>();



            // GameObject.Find returns null when no object has this name, and the chained
            // GetComponent then throws.
            canvas = GameObject.Find("MenuCanvas").GetComponent<Canvas>();
            Scpur = GetComponent<Khariddari>();
            script_Pause = GameObject.Find("MenuCanvas").GetComponent<PauseManager>();

        }

        void Start()
        {

            // Must come before EncryptCosts, which writes through ZPlayerPrefs.
            ZPlayerPrefs.Initialize(key, salt);
            // Costs are rewritten on every Start, so the stored values follow this instance's
            // serialized cost array.
            EncryptCosts();

            Update_Cost_Text();

        }

        /// <summary>
        /// This activates the page
        /// </summary>
        /// <param name="Index"></param>
        public void ActivateContent(int Index)
        {

            // Recorded so DeactivateContent and Buy act on this page. An Index at or past
            // Contents.Length never matches, so every page is hidden and nothing throws.
            Active_Content = Index;
            for (int i = 0; i < Contents.Length; i++)
            {
                if (i == Index)
                {


                    // The chosen page keeps its container but swaps its basic UI for its content
                    // UI. Every other container is hidden.
                    BasicUi[Index].SetActive(false);
                    Elements[Index].SetActive(true);
                }
                else
                {

                    Contents[i].SetActive(false);
                }


            }
            // Hidden while a page is open. DeactivateContent shows it again.
            Exit_Button.SetActive(false);
        }
        /// <summary>
        /// This exits the page
        /// </summary>
        public void DeactivateContent()
        {
            for (int i = 0; i < Contents.Length; i++)
            {
                if (i == Active_Content)
                {


                    BasicUi[Active_Content].SetActive(true);
                    Elements[Active_Content].SetActive(false);
                }
                else
                {

                    // Other pages come back only if their index is within Activation_Condition.
                    ActivateContent_Type(i);
                }


            }

            Exit_Button.SetActive(true);
        }
        /// <summary>
        /// Activates the btn1 of page 1
        /// </summary>
        /// <param name="index"></param>
        void ActivateContent_Type(int index)
        {
            // Inclusive: Activation_Condition 0 shows page 0 only, and 2 shows pages 0 to 2.
            if (index <= Activation_Condition)
                Contents[index].SetActive(true);

        }

        /// <summary>
        /// Encrypts the item costs in order to prevent sneaky money hacks
        /// </summary>
        void EncryptCosts()
        {
            // Each cost is stored three ways: as is, as lb, and as l2. Example: cost 50 gives lb =
            // 50/5 + 6487 = 6497 and l2 = 6497*10 + 99999 = 164969.
            for (int i = 0; i < cost.Length; i++)
            {
                //Encryption Position
                float lb = ((float)cost[i] / 5.0f) + 6487.0f;
                float l2 = ((float)lb * 10.0f) + 99999.0f;

                ZPlayerPrefs.SetInt((i) + "alatasep" + (i), cost[i]);
                ZPlayerPrefs.SetFloat((i) + "level2alatasep2evel" + (i), lb);
                ZPlayerPrefs.SetFloat((i) + "star3alatasep3rats" + (i), l2);

                Debug.Log("lb = " + cost[i]);
                Debug.Log("l2 = " + l2);
            }
        }

        private void healthadd(int z)
        {
            // Taken before any health is added. Type 1 adds this gap, e.g. starting 100 and
            // current 40 adds 60. Type 0 adds a flat 100 whatever the gap.
            int missingHealth = script_PlayerHealth.startingHealth - script_PlayerHealth.currentHealth;

            if (z == 0)
            {
                script_PlayerHealth.AddHealth(100);
                Debug.Log(" health Buyed 100");
            }
            if (z == 1)
            {
                Debug.Log(" health Buyed Max");
                script_PlayerHealth.AddHealth(missingHealth);
            }

        }

        private void ArmorAdd(int z)
        {
            int maxHealth = script_PlayerHealth.startingHealth;
            int armor = script_PlayerHealth.armor;
            if (z == 2)
            {
                // Armor is set to the level, not added to it, and only when below it. Example:
                // startingHealth 101 gives 101/4 = 25 and (int)25.25 = 25, so both sides agree.
                if (armor < maxHealth / 4)
                {
                    Debug.Log("Armor + 20");
                    Armor_text.text = "Armor +25%";
                    script_PlayerHealth.armor = (int)(maxHealth * .25f);
                }
            }
            if (z == 3)
            {
                if (armor < maxHealth / 2)
                {
                    Debug.Log("Armor + 50");
                    Armor_text.text = "Armor +50%";
                    script_PlayerHealth.armor = (int)(maxHealth * .5f);
                }
            }

        }

        //Buy Menu
        bool CheckMoney(int cost_product)//Checks how much is the price for the selected item is
        {
            // The price is deducted and saved before true is returned, so the caller gets true
            // only after paying. When short, the price is passed to Scpur.ChoosePurchase and false
            // is returned.
            int z = SaveGame.loadtotalRupee();
            if (z >= cost_product)
            {
                z -= cost_product;
                //bir değişkene kaydet 
                SaveGame.savetotalRupee(z, 1);

                // Runs after the save so both texts read the new total.
                Update_Cost_Text();
                ScoreManager.update_Coins_text();


                Debug.Log("Rupee is legit");

                return true;
            }
            else
            {
                Debug.Log("Not Enough Money");
                Debug.Log("trying To Buy");
                Scpur.ChoosePurchase(cost_product);
                return false;
            }
        }

        /// <summary>
        /// Accepts only when both the plain copy and the value rebuilt from the third key equal
        /// cost[reference]. Example: 164969 gives (164969-99999)/10 = 6497, then (6497-6487)*5 =
        /// 50.
        /// </summary>
        bool CostValidator(int reference)
        {
            int lb = ZPlayerPrefs.GetInt(reference + "alatasep" + reference, 0, true);
            float l2 = ZPlayerPrefs.GetInt((reference) + "level2alatasep2evel" + (reference), 0, true);
            float c = ZPlayerPrefs.GetInt((reference) + "star3alatasep3rats" + (reference), 0, true);

            float gamenum = (c - 99999.0f) / 10.0f;//Calculates NEW still encrypted num
            // The int cast truncates toward zero.
            int corrected_cost = (int)((gamenum - 6487.0f) * 5.0f);//Decrypted num

            Debug.Log("cost = " + corrected_cost);

            Debug.Log(corrected_cost + " == " + cost[reference]);

            Debug.Log("l2 = " + c);
            Debug.Log("la = " + gamenum);
            Debug.Log("lb = " + corrected_cost);

            if (corrected_cost == cost[reference] && lb == cost[reference])
            {
               
                Debug.Log("Cost Is not hacked");
                return (true);
            }
            else
            {
                Debug.Log("Cost Is hacked Reverting Zero");
                return (false);
            }
        }

        #endregion
        #region Dependant Functions
        /// <summary>
        /// This determines the cost of the item since consumables and non consumable chooses item cost at decaration
        /// </summary>
        /// <param name="CostIndex"></param>
        public void Set_Item_Cost_Index(int CostIndex)//Retrieves the costof the selected item
        {
            // && short-circuits, so money is checked and deducted only when the cost validates.
            // CostIndex must be a valid index into cost.
            if (CostValidator(CostIndex) && CheckMoney(cost[CostIndex]))//Checks if the money is legit and if the user has enough money
            {
                Debug.Log("Buying");

                CanBuy = true;//The user can now prceed in purchasing the item
            }
        }
        protected void Ammoadd(int z)
        {
            if (z == 4)
            {
                script_PlayerShoot.Addbullets(2, 1);
            }
            if (z == 5)
            {
                script_PlayerShoot.Addbullets(2, 5);
            }
            if (z == 6)
            {
                script_PlayerShoot.Addbullets(0, 100);
            }
            if (z == 7)
            {
                script_PlayerShoot.Addbullets(0, 500);
            }
         }

        /// <summary>
        /// Effects exist only for page 0, types 0 to 7. Pages 1 and 2, or other types, still use up
        /// CanBuy with no effect.
        /// </summary>
        public void Buy(int type)//Works if all parameters are met
        {

            if (CanBuy)//CanBuy will responde based on if the item provided by user bought. Canbuy=true: Item already bought or enough money, Canbuy = False: Item did not buy or not enough money
            {
                
                #region Boost Section
                if (Active_Content == 0)//Item is a Boost 
                {
                    if (type == 0)
                    {
                        Debug.Log("Health Buyed");
                        healthadd(0);
                    }
                    if (type == 1)
                    {
                        Debug.Log("Health Buyed");
                        healthadd(1);
                    }

                    if (type == 2)
                    {
                        Debug.Log("Armor buyed");
                        ArmorAdd(2);
                    }
                    if (type == 3)
                    {
                        Debug.Log("Armor buyed");
                        ArmorAdd(3);
                    }
                    if (type == 4)
                    {
                        Debug.Log("Granade buyed");
                        Ammoadd(4);
                    }
                    if (type == 5)
                    {
                        Debug.Log("Granade buyed");
                        Ammoadd(5);
                    }
                    if (type == 6)
                    {
                        Debug.Log("bullets buyed");
                        Ammoadd(6);
                    }

                    if (type == 7)
                    {
                        Debug.Log("bullets buyed");
                        Ammoadd(7);
                    }
                }
                #endregion
                #region Specials Section
                if (Active_Content == 1)//Item is Special
                {

                }
                #endregion
                #region Consumables Section
                if (Active_Content == 2)//Item is Consumables
                {

                }
                #endregion

                // One payment allows exactly one Buy.
                CanBuy = false;//Done, reset the canBuy to false for safety

            }
        }
        #endregion

        #region  Ui
        /// <summary>
        /// Activates Shop page on button1 press by user
        /// </summary>
        public void ShowAnimation()//Activates the content with transition animation
        {
            // Set here when the shop shows. EnableDisableCanvas calls
            // PlayerHealth.LooseImmortality.
            script_PlayerHealth.Immortal = true;
            anim.SetTrigger("Show");
        }
        /// <summary>
        /// Deactivates Shop page on button press by user
        /// </summary>
        public void HideAnimation()//Deativates the content with transition animation
        {
            anim.SetTrigger("Hide");            
        }

        public void ChangeTimeStamp()// you can stop the time if you want
        {
            // Toggles between 0 and 1. Any other scale, e.g. 0.5, goes to 0.
            Time.timeScale = Time.timeScale == 0 ? 1 : 0;

          
        }

        //Ui_Store


        public void EnableDisableCanvas()//Main Menu
        {
            PlayerHealth.LooseImmortality();

            // While Stop_count is set, the canvas is left alone. The flag is cleared and the store
            // panel hidden instead.
            if (!script_PlayerHealth.Stop_count)
            {
                canvas.enabled = !canvas.enabled;
            }
            else
            {

                script_PlayerHealth.Stop_count = false;
                script_Pause.StorePanel.SetActive(false);

            }
        }


        /// <summary>
        /// Updates the coins number on the UI
        /// </summary>
        void Update_Cost_Text()
        {
           
            // Shows the saved coin total, not an item cost. It is called again after each
            // purchase.
            Coin_text.text = SaveGame.loadtotalRupee().ToString();

        }

        #endregion




    }
}

/*
 * Runs an upgrade shop for five player stats, Health, Damage, Speed, Rate and Range, keeping each
 * one's level, bought value and cost in SaveGame under those type keys. Awake seeds zero values on
 * the first run; every frame Update writes the cached values to the labels and then reloads them,
 * so the value and cost labels show what was loaded the frame before. Upgrade checks and deducts
 * money through Checkmoney, raises the level and stores the new value, and when money is short it
 * passes the shortfall to Khariddari.ChoosePurchase. The two flags select between the main-menu
 * store and the in-game store.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace CompleteProject
{
    public class UniversalStore : MonoBehaviour
    {

        /// <summary>
        /// When false, a successful Checkmoney also refreshes the coin label through ScoreManager.
        /// </summary>
        public bool IsNotIngame;
        /// <summary>
        /// When true, Start looks up the player scripts, Upgrade calls them after a purchase, and
        /// the labels switch to the short in-game formats.
        /// </summary>
        public bool isNotMainMenu;
        /// <summary>
        /// Every per-type array, LevelCurrent included, is indexed 0 Health, 1 Damage, 2 Speed, 3
        /// Rate, 4 Range, so each needs at least five entries.
        /// </summary>
        public Text[] UpgradesCurrrentLevel;
        public Text[] percentUpgradesCurrrentLevel;
        public Text[] UpgradesCurrentCost;
        public Text[] NextUpgrade;
        public Text CurrentRupeeText;
        public Text CurrentRupeeText2;
        public GameObject[] UpdradeButtons;
        public GameObject Mainmenu;
        public GameObject Store;
        public GameObject NotiPanel;
        private float CurrentHealthValue;
        private float CurrentDamageValue;
        private float CurrentSpeedValue;
        private float CurrentFirerateValue;
        private float CurrentFireRangeValue;
        public int CostCurrentHealth;
        public int CostCurrentDamage;
        public int CostCurrentSpeed;
        public int CostCurrentFireRate;
        public int CostCurrentFireRange;
        public int[] LevelCurrent;

        private int CurrentRupee;
        public GameObject PlayerPanel;
        public GameObject PrimaryWeaponPanel;
        private Khariddari Lelopese;
        protected int NeededeepuR;
        private PlayerHealth scriptHealth;
        private PlayerShooting scriptShooting;
        private ClickToMove scriptClickMove;
        /// <summary>
        /// Main-menu label decorations; disableupgradeButton and nextupgredetextset overwrite these
        /// fields with shorter forms when isNotMainMenu is set, and they stay changed.
        /// </summary>
        private string percentA = "= = = = = = = ";
        private string percentB = " % = = = = = = =";
        private string nextUpgrdTXT = "Next : ";
        // Use this for initialization

        void Awake()
        {
            // GetInt returns 0 for a missing key, so the zero seeding runs on the first run only,
            // until the key is deleted.
            if (PlayerPrefs.GetInt("FirstRun") == 0)
            {
                PlayerPrefs.SetInt("FirstRun", 1);
                savevaluesfirststart();
            }
            // Loading in Awake fills the cache and LevelCurrent before Start and the first Update
            // read them.
            loadvalues();

        }
        void Start()
        {
            if (isNotMainMenu)
            {
                // The in-game lookups rely on fixed object names, so the scene needs Shop_Updated,
                // Player and GunBarrelEnd carrying these components.
                Lelopese = GameObject.Find("Shop_Updated").GetComponent<Khariddari>();
                scriptHealth = GameObject.Find("Player").GetComponent<PlayerHealth>();
                scriptShooting = GameObject.Find("GunBarrelEnd").GetComponent<PlayerShooting>();
                scriptClickMove = GameObject.Find("Player").GetComponent<ClickToMove>();
            }
            else
            {
                // In the menu the Khariddari component must sit on this same object.
                Lelopese = GetComponent<Khariddari>();
            }
            disableupgradeButton("Health");
            disableupgradeButton("Damage");
            disableupgradeButton("Speed");
            disableupgradeButton("Rate");
            disableupgradeButton("Range");
        }

        // Update is called once per frame
        void Update()
        {
            TextSetter();
            loadvalues();



        }


        /// <summary>
        /// Reads the balance, then for each type its saved value, level and next-level cost, and
        /// refreshes that type's percent and next-value labels.
        /// </summary>
        public void loadvalues()
        {
            loadcurrentrupee();
            loadvalueHealth();
            loadvalueDamage();
            loadvalueSpeed();
            loadvalueRate();
            loadvalueRange();
        }

        /// <summary>
        /// Seeds a total value and a level of zero for all five types; Awake calls it once before
        /// the first load.
        /// </summary>
        public void savevaluesfirststart()
        {

            SaveGame.savetotalupdradevalue(0.0f, "Health");
            SaveGame.savetotalupdradevalue(0.0f, "Damage");
            SaveGame.savetotalupdradevalue(0.0f, "Speed");
            SaveGame.savetotalupdradevalue(0.0f, "Rate");
            SaveGame.savetotalupdradevalue(0.0f, "Range");
            SaveGame.savelevelupgrades(0, "Health");
            SaveGame.savelevelupgrades(0, "Damage");
            SaveGame.savelevelupgrades(0, "Speed");
            SaveGame.savelevelupgrades(0, "Rate");
            SaveGame.savelevelupgrades(0, "Range");

        }

        public void SavevaluesAtFirstRun()
        {

            SaveGame.upgradecurrentvalue(1.0f, "Health");
            SaveGame.upgradecurrentvalue(1.0f, "Damage");
            SaveGame.upgradecurrentvalue(1.0f, "Speed");
            SaveGame.upgradecurrentvalue(1.0f, "Rate");
            SaveGame.upgradecurrentvalue(1.0f, "Range");




        }
        public void loadcurrentrupee()
        {
            CurrentRupee = SaveGame.loadtotalRupee();

        }

        /// <summary>
        /// The other four loadvalue methods repeat this pattern for Damage, Speed, Rate and Range
        /// at indexes 1 to 4.
        /// </summary>
        public void loadvalueHealth()
        {
            CurrentHealthValue = SaveGame.loadtotalupgradevalue("Health");
            LevelCurrent[0] = SaveGame.loadlevelupgrades("Health");
            // The cost shown is for the next level: with Health at level 3, loadtotalCost is asked
            // for level 4.
            CostCurrentHealth = SaveGame.loadtotalCost(LevelCurrent[0] + 1, "Health");
            disableupgradeButton("Health");
            nextupgredetextset("Health", 0);






        }

        public void loadvalueDamage()
        {
            CurrentDamageValue = SaveGame.loadtotalupgradevalue("Damage");
            LevelCurrent[1] = SaveGame.loadlevelupgrades("Damage");
            CostCurrentDamage = SaveGame.loadtotalCost(LevelCurrent[1] + 1, "Damage");
            disableupgradeButton("Damage");
            nextupgredetextset("Damage", 1);







        }

        public void loadvalueSpeed()
        {
            CurrentSpeedValue = SaveGame.loadtotalupgradevalue("Speed");
            LevelCurrent[2] = SaveGame.loadlevelupgrades("Speed");
            CostCurrentSpeed = SaveGame.loadtotalCost(LevelCurrent[2] + 1, "Speed");
            disableupgradeButton("Speed");
            nextupgredetextset("Speed", 2);








        }

        public void loadvalueRate()
        {
            CurrentFirerateValue = SaveGame.loadtotalupgradevalue("Rate");
            LevelCurrent[3] = SaveGame.loadlevelupgrades("Rate");
            CostCurrentFireRate = SaveGame.loadtotalCost(LevelCurrent[3] + 1, "Rate");
            disableupgradeButton("Rate");
            nextupgredetextset("Rate", 3);

        }

        public void loadvalueRange()
        {
            CurrentFireRangeValue = SaveGame.loadtotalupgradevalue("Range");
            LevelCurrent[4] = SaveGame.loadlevelupgrades("Range");
            CostCurrentFireRange = SaveGame.loadtotalCost(LevelCurrent[4] + 1, "Range");
            disableupgradeButton("Range");
            nextupgredetextset("Range", 4);












        }

        public void TextSetter()
        {

            CurrentRupeeText.text = CurrentRupee.ToString();

            UpgradesCurrrentLevel[0].text = " +  " + CurrentHealthValue.ToString();
            UpgradesCurrrentLevel[1].text = " +  " + CurrentDamageValue.ToString();
            UpgradesCurrrentLevel[2].text = " +  " + CurrentSpeedValue.ToString();
            UpgradesCurrrentLevel[3].text = " +  " + CurrentFirerateValue.ToString();
            UpgradesCurrrentLevel[4].text = " +  " + CurrentFireRangeValue.ToString();

            // These cost labels are rewritten every frame, but for a maxed type the loadvalues
            // call that follows in Update puts Maxed Out back before the frame is drawn.
            UpgradesCurrentCost[0].text = CostCurrentHealth.ToString();
            UpgradesCurrentCost[1].text = CostCurrentDamage.ToString();
            UpgradesCurrentCost[2].text = CostCurrentSpeed.ToString();
            UpgradesCurrentCost[3].text = CostCurrentFireRate.ToString();
            UpgradesCurrentCost[4].text = CostCurrentFireRange.ToString();





        }



        /// <summary>
        /// Level and cost are read fresh from SaveGame rather than from the cached fields.
        /// </summary>
        public void Upgrade(string Type)
        {
            int levelCu = SaveGame.loadlevelupgrades(Type);
            int CostCurrent = SaveGame.loadtotalCost(levelCu + 1, Type);


            // Checkmoney deducts the cost itself when it returns true, so it must be called only
            // once per purchase.
            bool isenough = Checkmoney(CostCurrent);

            if (!isenough)
            {
                if (!isNotMainMenu)
                {

                    CurrentRupeeText2.text = "Not Enough Money";
                }
                // The shortfall goes to the shop component, e.g. cost 500 against a saved 320
                // passes 180.
                int MoneyRequired = Money_Needed(CostCurrent);
                Lelopese.ChoosePurchase(MoneyRequired);
            }
            else
            {

                // levelCu now holds the new level, e.g. 3 becomes 4, used for both the new value
                // and the saved level.
                levelCu++;

                // This runs before the new level is saved, so it still reads the old level; the
                // reload in the next Update brings the labels up to date.
                disableupgradeButton(Type);

                // The value returned for the new level is stored as the type's total value.
                float newValue = SaveGame.upgradecurrentvalue(levelCu, Type);



                SaveGame.savetotalupdradevalue(newValue, Type);
                SaveGame.savelevelupgrades(levelCu, Type);











                // In game, all three player script methods are called after any purchase,
                // whichever type was bought.
                if (isNotMainMenu)
                {
                    scriptHealth.UpgradeSkillSet1();
                    scriptShooting.UpgradeSkillSet2();
                    scriptClickMove.upgradedSpeed();
                }
                else
                {
                    CurrentRupeeText2.text = "Yeah Enough Money";
                }
            }




        }



        /// <summary>
        /// Reloads the balance and returns cost minus balance when short, e.g. 500 - 320 = 180;
        /// otherwise it returns 1000000. Upgrade calls it only after Checkmoney failed, so there it
        /// gets the shortfall.
        /// </summary>
        int Money_Needed(int requiredcost)
        {
            int CurrentRupee = SaveGame.loadtotalRupee();
            int Needeepure;
            if (CurrentRupee < requiredcost)
            {
                Needeepure = requiredcost - CurrentRupee;

                Debug.Log("Money less Than Cost --Money Needed -" + Needeepure);
                Debug.Log("needed money" + Needeepure);
                return Needeepure;
            }



            Debug.Log("Money grater Than Cost --Returned -" + 100000);

            return 1000000;
        }


        /// <summary>
        /// Shows the saved level as a percentage, level times a per-type step (2.9 for Health,
        /// Damage and Range, 11 for Speed, 4 for Rate); above the type's cap (Health 10, Damage 34,
        /// Speed 9, Rate 24, Range 34) it hides that type's upgrade button and shows 100% and Maxed
        /// Out.
        /// </summary>
        private void disableupgradeButton(string upgradetype)
        {

            int level = SaveGame.loadlevelupgrades(upgradetype);

            if (isNotMainMenu)
            {
                percentA = string.Empty;
                percentB = "%";
            }

            if (upgradetype == "Health")
            {

                if (level <= 10)
                {

                    percentUpgradesCurrrentLevel[0].text = percentA + level * 2.9 + percentB;

                }

                if (level > 10)
                {
                    UpdradeButtons[0].SetActive(false);
                    percentUpgradesCurrrentLevel[0].text = "= = = = = = = = 100% = = = = = = =";
                    UpgradesCurrentCost[0].text = "Maxed Out";
                }
            }


            if (upgradetype == "Damage")
            {

                if (level <= 34)
                {

                    percentUpgradesCurrrentLevel[1].text = percentA + level * 2.9 + percentB;

                }

                if (level > 34)
                {
                    UpdradeButtons[1].SetActive(false);
                    percentUpgradesCurrrentLevel[1].text = "= = = = = = = = 100% = = = = = = =";
                    UpgradesCurrentCost[1].text = "Maxed Out";
                }
            }

            if (upgradetype == "Speed")
            {

                if (level <= 9)
                {

                    // For example Speed level 5 shows 55, and level 9, the last before the cap,
                    // shows 99.
                    percentUpgradesCurrrentLevel[2].text = percentA + level * 11 + percentB;

                }

                if (level > 9)
                {
                    UpdradeButtons[2].SetActive(false);
                    percentUpgradesCurrrentLevel[2].text = "= = = = = = = = 100% = = = = = = =";
                    UpgradesCurrentCost[2].text = "Maxed Out";
                }
            }



            if (upgradetype == "Rate")
            {

                if (level <= 24)
                {

                    percentUpgradesCurrrentLevel[3].text = percentA + level * 4 + percentB;

                }

                if (level > 24)
                {
                    UpdradeButtons[3].SetActive(false);
                    percentUpgradesCurrrentLevel[3].text = "= = = = = = = = 100% = = = = = = =";
                    UpgradesCurrentCost[3].text = "Maxed Out";
                }
            }

            if (upgradetype == "Range")
            {

                if (level <= 34)
                {

                    percentUpgradesCurrrentLevel[4].text = percentA + level * 2.9 + percentB;

                }

                if (level > 34)
                {
                    UpdradeButtons[4].SetActive(false);
                    percentUpgradesCurrrentLevel[4].text = "= = = = = = = = 100% = = = = = = =";
                    UpgradesCurrentCost[4].text = "Maxed Out";
                }
            }

        }


        /// <summary>
        /// Shows the value the next level would give, and blank once the next level is past the
        /// cap: Speed from 10, Rate from 25, Health from 12 (maxed), or from 35 for any type.
        /// </summary>
        public void nextupgredetextset(string upgradetype, int position)
        {
            int nextLevel = SaveGame.loadlevelupgrades(upgradetype) + 1;
            float nxtVal = SaveGame.upgradecurrentvalue(nextLevel, upgradetype);
            if (nextLevel >= 10 && upgradetype == "Speed")
            {
                NextUpgrade[position].text = string.Empty;
                return;
            }

            if (nextLevel >= 25 && upgradetype == "Rate")
            {
                NextUpgrade[position].text = string.Empty;
                return;
            }

            if (nextLevel > 11 && upgradetype == "Health")
            {
                NextUpgrade[position].text = string.Empty;
                return;
            }

            if (nextLevel >= 35)
            {
                NextUpgrade[position].text = string.Empty;
                return;
            }

            // In game the prefix field is replaced by "+ " and stays so for later calls; in the
            // menu labels read "Next : " followed by the value.
            if (isNotMainMenu)
            {
                nextUpgrdTXT = "+ ";
            }

            NextUpgrade[position].text = nextUpgrdTXT + nxtVal;
        }



        /// <summary>
        /// Succeeds when the cost is at most the saved balance and saves the remainder, e.g. cost
        /// 300 against 500 leaves 200; a cost equal to the balance leaves 0, and on failure nothing
        /// is saved.
        /// </summary>
        public bool Checkmoney(int requiredcost)
        {
            int CurrentRupee = SaveGame.loadtotalRupee();

            if (requiredcost <= CurrentRupee)
            {
                int RupTemp = CurrentRupee - requiredcost;
                int Notenable = 8;
                if (RupTemp > 99999)
                {
                    Notenable = 9;

                }
                Notenable = 1;

                SaveGame.savetotalRupee(RupTemp, Notenable);
                if (!IsNotIngame)
                {
                    ScoreManager.update_Coins_text();
                }
                return true;

            }


            return false;
        }

        public void Hidestore()
        {
            Mainmenu.SetActive(true);
            Store.SetActive(false);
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
        /// Any name other than Player or PrWeapon leaves both panels unchanged.
        /// </summary>
        public void ShowWindow(string type_W)
        {
            if (type_W == "Player")
            {
                PlayerPanel.SetActive(true);
                PrimaryWeaponPanel.SetActive(false);
            }

            if (type_W == "PrWeapon")
            {
                PrimaryWeaponPanel.SetActive(true);
                PlayerPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Replaces the saved balance with the given amount rather than adding to it.
        /// </summary>
        public void testMoneySave(int moneyt)
        {
            SaveGame.savetotalRupee(moneyt, 1);
        }
    }
}

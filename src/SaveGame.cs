/*
 * Stores and loads game progress, settings, upgrades, currency and stats in PlayerPrefs through
 * static methods, so callers need no instance. Many numeric values are written together with
 * derived copies. Loading rebuilds the value from a derived copy and compares it with the plain
 * copy. On a mismatch the progress loaders rewrite a default and return 0, while the other checked
 * loaders return 5. The static levelvaluecheckstage fields and final are scratch state shared by
 * save and load methods that call each other. Start must run before loadMissiondetails, because it
 * caches the LeveltextData that method uses; Start also initialises ZPlayerPrefs.
 */
using UnityEngine;
public class SaveGame : MonoBehaviour
{
    /// <summary>
    /// Encoded progress last written or read; after a load, the load fields hold the decoded count
    /// instead.
    /// </summary>
    public static int savelevelcompletedcurrent;
    public static int loadlevelcompletedcurrent;
    public static int savemissioncompletedcurrent;
    public static int loadmissioncompletedcurrent;
    /// <summary>
    /// Scratch for the three derived copies; both save and load overwrite them, including during
    /// nested calls.
    /// </summary>
    public static float levelvaluecheckstage1;
    public static float levelvaluecheckstage2;
    public static float levelvaluecheckstage3;
    /// <summary>
    /// Raw encoded progress read by the last load, kept for comparison with the value rebuilt from
    /// stage 3.
    /// </summary>
    public static float final;
    /// <summary>
    /// Cached in Start and used only by loadMissiondetails.
    /// </summary>
    static LeveltextData Leveldata;
    /// <summary>
    /// Guards the zero-save path of savemissioncomplete so that its nested load and save calls come
    /// to an end.
    /// </summary>
    static bool CorruptCheck = false;


    public void Start()
    {
        Leveldata = GameObject.Find("MissionContainer").GetComponent<LeveltextData>();
        ZPlayerPrefs.Initialize("YOUR_PREFS_PASSWORD", "YOUR_PREFS_SALT");
 

     }
             


    //3 stage encyption methode 
    //code for writing and  reading data for save miss and levels  seperate for eachva life
    public static void savemissioncomplete(int missionscomplete, int level)
    {

       
        // A nonzero count never lowers the stored one: if the stored value for this level is
        // higher, that value is saved instead.
        if (missionscomplete != 0)
        {

            int check = loadmissioncomplete(level);

            if (check > missionscomplete)
            {

                missionscomplete = check;

            }

        }
        else if (CorruptCheck == false)
        {
            // A zero save while the flag is clear reloads the stored count and saves it, which
            // also rewrites a missing or bad entry. Any zero save nested inside that load sees the
            // flag set, so it writes 0 and clears the flag, ending the recursion.
            CorruptCheck = true;
            int aa = loadmissioncomplete(level);
            missionscomplete = aa;
            CorruptCheck = false;

        }
        else
        {
            CorruptCheck = false;
            missionscomplete = 0;

        }

        // (m + 1) * 100 / 50 * 1000 equals (m + 1) * 2000, so the +1 keeps mission 0 apart from an
        // absent key, which reads 0; m = 2 gives 6000.
        savemissioncompletedcurrent = ((((missionscomplete + 1) * 100) / 50) * 1000);

        Debug.Log("savecompletecurrent = " + savemissioncompletedcurrent);

        // For 6000: stage 1 is 36000, stage 2 is * 3 / 2 = 54000, stage 3 is / 5 = 10800.
        levelvaluecheckstage1 = savemissioncompletedcurrent * 6;

        Debug.Log("stage1 = " + levelvaluecheckstage1);

        PlayerPrefs.SetFloat("sim1kcehceulav", levelvaluecheckstage1);

        levelvaluecheckstage2 = ((levelvaluecheckstage1 * 3) / 2);

        Debug.Log("stage2 = " + levelvaluecheckstage2);

        PlayerPrefs.SetFloat("simlevel2kcehceulav", levelvaluecheckstage2);

        levelvaluecheckstage3 = ((levelvaluecheckstage2 / 5));

        Debug.Log("stage3 = " + levelvaluecheckstage3);

        // Stage 3 and the encoded int are both keyed by level, and loadmissioncomplete needs the
        // two to agree.
        PlayerPrefs.SetFloat("simnokcehceulavlanif" + level, levelvaluecheckstage3);


        PlayerPrefs.SetInt("ayhskal" + level, savemissioncompletedcurrent);

        

    }


    public static int loadmissioncomplete(int level)
    {


        // An absent key reads 0, which decodes to -1 below and triggers a reset.
        loadmissioncompletedcurrent = PlayerPrefs.GetInt("ayhskal" + level, 000);

        Debug.Log("get value " + loadmissioncompletedcurrent);

        final = loadmissioncompletedcurrent;

        Debug.Log("final " + final);


        // Inverse of the save encoding using integer division: 6000 / 1000 = 6, * 50 = 300, / 100
        // = 3, - 1 = 2.
        loadmissioncompletedcurrent = (((loadmissioncompletedcurrent / 1000) * 50) / 100 - 1);


        // Any stored value from 0 to 1999 decodes to -1; a zero save rewrites the entry and 0
        // becomes the result.
        if (loadmissioncompletedcurrent == -1)
        {

            Debug.Log("mission is " + loadmissioncompletedcurrent);

            Debug.Log("value in valid resetting ....");

            savemissioncomplete(0, level);

            loadmissioncompletedcurrent = 0;

            Debug.Log("mission is " + loadmissioncompletedcurrent);

        }

        // Rebuild the encoded int from stage 3 by undoing the save steps: 10800 * 5 = 54000, * 2 /
        // 3 = 36000, / 6 = 6000, which must equal final.
        levelvaluecheckstage3 = PlayerPrefs.GetFloat("simnokcehceulavlanif" + level, 000);

        Debug.Log("stage3 = " + levelvaluecheckstage3);

        levelvaluecheckstage3 = levelvaluecheckstage3 * 5;

        Debug.Log("stage3 = " + levelvaluecheckstage3);

        levelvaluecheckstage2 = ((levelvaluecheckstage3 * 2) / 3);

        Debug.Log("stage2 = " + levelvaluecheckstage2);

        levelvaluecheckstage1 = levelvaluecheckstage2 / 6;

        Debug.Log("stage1 = " + levelvaluecheckstage1);


        // After the -1 reset above, stage 3 has been rewritten but final keeps the old raw value.
        // For an absent key, final is 0 and the rebuilt value is 2000, so the else branch saves 0
        // again; the result is still 0.
        if (levelvaluecheckstage1 == final)
        {

            Debug.Log(levelvaluecheckstage1 + " == " + final);

            Debug.Log("value valid returning ");


        }
        else
        {

            Debug.Log(levelvaluecheckstage1 + " != " + final);

            Debug.Log("value invalid resetting");

            savemissioncomplete(0, level);

            loadmissioncompletedcurrent = 0;

        }



        Debug.Log("Final value for level is " + loadmissioncompletedcurrent);



        return loadmissioncompletedcurrent;

    }

    //code for saving and loading level data



    public static void savelevelcomplete(int levelcomplete)
    {



        // The key name of the survival flag is itself stored under "yek"; get_survival reads the
        // int at that name, and the suffix chosen here keeps survival and story progress apart.
        string yek = PlayerPrefs.GetString("yek");



        bool isSurvival = get_survival(yek);

        string surv_str = string.Empty;

        if (isSurvival)
        {

            surv_str = "surv";


        }
        else
        {

            surv_str = "str";


        }




        // As with missions, a nonzero value is raised to the stored value if that is higher. A
        // zero save skips the load, so this path does not recurse.
        if (levelcomplete != 0)
        {

            int check = loadlevelcomplete();

            if (check > levelcomplete)
            {
                levelcomplete = check;
            }

        }

        // Same encoding as missions: level 4 gives 5 * 2000 = 10000.
        savelevelcompletedcurrent = (((levelcomplete + 1) * 100) / 50) * 1000;

        Debug.Log("savecompletecurrent = " + savelevelcompletedcurrent);

        levelvaluecheckstage1 = savelevelcompletedcurrent * 6;

        Debug.Log("stage1 = " + levelvaluecheckstage1);

        PlayerPrefs.SetFloat("1kcehceulav", levelvaluecheckstage1);

        levelvaluecheckstage2 = ((levelvaluecheckstage1 * 3) / 2);

        Debug.Log("stage2 = " + levelvaluecheckstage2);

        PlayerPrefs.SetFloat("level2kcehceulav", levelvaluecheckstage2);

        levelvaluecheckstage3 = ((levelvaluecheckstage2 / 5));

        Debug.Log("stage3 = " + levelvaluecheckstage3);

        // Only stage 3 and the encoded int are stored per mode, and these are the two values
        // loadlevelcomplete reads.
        PlayerPrefs.SetFloat("nokcehceulavlanif" + surv_str, levelvaluecheckstage3);

        PlayerPrefs.SetInt("rratss" + surv_str, savelevelcompletedcurrent);

    }



    public static int loadlevelcomplete()
    {

       


        // The mode is resolved the same way as in savelevelcomplete, so both methods use the same
        // suffix.
        string yek = PlayerPrefs.GetString("yek");

        bool isSurvival = get_survival(yek);

        string surv_str = string.Empty;

        if (isSurvival)
        {

            loadlevelcompletedcurrent = PlayerPrefs.GetInt("rratss" + "surv", 000);

            levelvaluecheckstage3 = PlayerPrefs.GetFloat("nokcehceulavlanif" + "surv", 000);

            Debug.Log("Survival///////////////====//=/==/=/=/==//=/=/=/=/=/=/=/=/=/=/");

            surv_str = "surv";


        }
        else
        {

            loadlevelcompletedcurrent = PlayerPrefs.GetInt("rratss" + "str", 000);

            levelvaluecheckstage3 = PlayerPrefs.GetFloat("nokcehceulavlanif" + "str", 000);


            Debug.Log("Story///////////////====//=/==/=/=/==//=/=/=/=/=/=/=/=/=/=/");

            surv_str = "str";


        }



        //level

        Debug.Log("get value " + loadlevelcompletedcurrent);

        final = loadlevelcompletedcurrent;

        Debug.Log("final " + final);

        // Level 4 decodes as 10000 / 1000 = 10, * 50 / 100 = 5, - 1 = 4.
        loadlevelcompletedcurrent = (((loadlevelcompletedcurrent / 1000) * 50) / 100 - 1);

        Debug.Log("loadlevelcompletedcurrent " + loadlevelcompletedcurrent);

        if (loadlevelcompletedcurrent == -1)
        {

            Debug.Log("level is " + loadlevelcompletedcurrent);

            Debug.Log("value in valid resetting ....");

            // savelevelcomplete(0) writes encoded 2000 without calling back into this method, and
            // it also overwrites the shared stage 3 field used below.
            savelevelcomplete(0);

            loadlevelcompletedcurrent = 0;

            Debug.Log("level is " + loadlevelcompletedcurrent);

        }


        Debug.Log("stage3 = " + levelvaluecheckstage3);

        // Undo the stages: for level 4 the stored stage 3 is 18000, * 5 = 90000, * 2 / 3 = 60000,
        // / 6 = 10000.
        levelvaluecheckstage3 = levelvaluecheckstage3 * 5;

        Debug.Log("stage3 = " + levelvaluecheckstage3);

        levelvaluecheckstage2 = ((levelvaluecheckstage3 * 2) / 3);

        Debug.Log("stage2 = " + levelvaluecheckstage2);

        levelvaluecheckstage1 = levelvaluecheckstage2 / 6;

        Debug.Log("stage1 = " + levelvaluecheckstage1);


        // If the rebuilt value differs from the raw value, progress for the current mode is reset
        // and 0 is returned.
        if (levelvaluecheckstage1 == final)
        {

            Debug.Log(levelvaluecheckstage1 + " == " + final);

            Debug.Log("value valid returning ");


        }
        else
        {

            Debug.Log(levelvaluecheckstage1 + " != " + final);

            Debug.Log("value invalid resetting");

            savelevelcomplete(0);

            loadlevelcompletedcurrent = 0;

        }



        Debug.Log("Final value for level is " + loadlevelcompletedcurrent);

        return loadlevelcompletedcurrent;

    }

    //current mission and level keys ---- make sure not to touch


    public static void savecurrentmiss(int missn)
    {
        // The current mission, level, mode, tutorial and loading values are plain ints with no
        // check copy; their loaders return 0 when the key is absent.
        PlayerPrefs.SetInt("currentmiss", missn);




    }
    public static int loadcurrentmiss()
    {


  

        int missn = PlayerPrefs.GetInt("currentmiss", 000);

        return missn;

    }



    public static void savecurrentlevel(int lev)
    {

        PlayerPrefs.SetInt("currentlevel", lev);

    }

    public static int loadcurrentlevel()
    {


        int lev = PlayerPrefs.GetInt("currentlevel", 000);


        return lev;

    }


    public static void savegamemode(int mode)
    {


        // The mode number is stored as given; the survival flag is kept separately by
        // set_survival.
        PlayerPrefs.SetInt("mode", mode);



    }


    public static int loadgamemode()
    {

        int mode = PlayerPrefs.GetInt("mode", 000);

        return mode;


    }



    public static void savetutorial(int tmode)
    {
        


        PlayerPrefs.SetInt("Tmode", tmode);

    }

    public static int loadtutorial()
    {

        int tmode = PlayerPrefs.GetInt("Tmode", 000);


        return tmode;


    }


    public static void saveloading(int isload)
    {
        // Plain int flag, read back by loadloading.
        PlayerPrefs.SetInt("ISloading", isload);

    }
    public static int loadloading()
    {

        int isload = PlayerPrefs.GetInt("ISloading", 000);

        return isload;

    }

    //Health of the player yekhealth + trap1, trap2, trap3 + aa

    public static void savePlayerHealth(int Health)
    {

        // Health is stored as is, plus three derived copies: bb = h * 25, cc = bb * 25, dd = cc *
        // 15. For example, 4 gives 100, 2500 and 37500.
        int aa = Health;


        int bb = aa * 50 / 2;

        int cc = bb * 50 / 2;

        int dd = cc * 30 / 2;


        PlayerPrefs.SetInt("1traphtlaeh", bb);

        PlayerPrefs.SetInt("2traphtlaeh", cc);

        PlayerPrefs.SetInt("3traphtlaeh", dd);

        // Plain copy that loadPlayerhealth compares against.
        PlayerPrefs.SetInt("htlaehigadnij", aa);


    }

    public static int loadPlayerhealth()
    {


        //yek health

        int uuu = PlayerPrefs.GetInt("htlaehigadnij");

        int b = PlayerPrefs.GetInt("1traphtlaeh");


        int c = PlayerPrefs.GetInt("2traphtlaeh");


        int d = PlayerPrefs.GetInt("3traphtlaeh");

        // Only the third copy is used to rebuild: 37500 * 2 / 30 = 2500, * 2 / 50 = 100, * 2 / 50
        // = 4.
        int e = d * 2 / 30;


        int f = e * 2 / 50;


        int g = f * 2 / 50;


        int j;

        // If the rebuilt value differs from the plain copy, 5 is returned; with nothing saved,
        // both read 0 and 0 is returned.
        if (g == uuu)
        {

            j = g;


        }
        else
        {

            j = 5;


        }


        return j;



    }


    // Mission detail





    public static string loadMissiondetails(int currentmiss, int currentlevl, int leveltype)
    {

        string details = "None";

        // Passing 0 for both mission and level means the stored current mission and level are
        // used.
        if (currentmiss == 0 && currentlevl == 0)
        {
            currentmiss = loadcurrentmiss();
            currentlevl = loadcurrentlevel();

        }



        // Mission 0 gets the fixed welcome text whatever the level type.
        if (currentmiss == 0)
        {

            details = "Welcome To The Lost Islands . Press Play to begin The Tutorial";


            return details;
            


        }



        // Only level type 0 looks up text, through the LeveltextData cached in Start; any other
        // type gets a single space.
        if (leveltype == 0)
        {


            details = Leveldata.levelDetails(currentlevl, currentmiss);

            return details;

        }

        details = " ";


        return details;

    }




    public static void savetotalRupee(int Rupee, int itype)
    {



        float aa;


        int itypes = itype;



        // Only type 1 is written; any other type leaves every key unchanged.
        if (itypes == 1)
        {

            aa = (float)Rupee;


            // For 500: bb = 100 + 99999 = 100099, cc = bb / 2 + 99999 = 150048.5, dd = cc * 5 +
            // 99999 = 850241.5.
            float bb = aa / 5 + 99999;

            float cc = bb / 10 * 5 + 99999;

            float dd = cc * 10 / 2 + 99999;


            PlayerPrefs.SetFloat("1trapeepur", bb);

            PlayerPrefs.SetFloat("2trapeepur", cc);

            PlayerPrefs.SetFloat("3trapeepur", dd);


            // Plain amount and type; loadtotalRupee decodes only when the stored type is 1.
            PlayerPrefs.SetInt("eepuresep", Rupee);

            PlayerPrefs.SetInt("ikoniabmal", itypes);

        }





    }


    public static int loadtotalRupee()

    {

        int keytype = PlayerPrefs.GetInt("ikoniabmal", 000);
         

        int h;

        // i starts at 1, so when the stored type is not 1 the result is 1 only if the plain amount
        // is also 1, and 5 otherwise. With nothing saved, j is 0 and 5 is returned.
        int i = 1;

        int j = PlayerPrefs.GetInt("eepuresep", 000);


        float k;

        float l = PlayerPrefs.GetFloat("3trapeepur", 000);

        if (keytype == 1)
        {



            // Undo the stages from dd: 850241.5 gives m = 150048.5, n = 100099 and k = 500. Round
            // absorbs float error before the int cast.
            float m = (l - 99999) * 2 / 10;

            float n = (m - 99999) / 5 * 10;

            k = Mathf.Round((n - 99999) * 5);



            i = (int)k;


        }

        if (i == j)
        {



            h = i;


        }
        else
        {



            h = 5;

        }




        return h;

    }



    public static int loadtotalCost(int level, string type)
    {

        // 100000 is returned for an unknown type, a type that differs in case, or a level above
        // that type's cap.
        int GetCost = 100000;

        if (type == "Health" && level <= 10)
        {
            // Quadratic cost: Health level 3 costs 3 * 1000 * 3 = 9000, and Damage level 34 costs
            // 34 * 100 * 34 = 115600.
            GetCost = level * 1000 * level;
        }

        if (type == "Damage" && level <= 34)
        {
            GetCost = level * 100 * level;
        }

        if (type == "Speed" && level <= 9)
        {
            GetCost = level * 1000 * level;
        }

        if (type == "Rate" && level <= 24)
        {
            GetCost = level * 200 * level;
        }

        if (type == "Range" && level <= 34)
        {
            GetCost = level * 100 * level;
        }

        return GetCost;

    }

   

    public static float upgradecurrentvalue(float levelcurrent, string type)
    {

        //Health :Speed :Damage :Range 

        float getcurrentlevel = 100000;

        // Each type maps the level to a stat value. 100000 remains for unknown types or levels no
        // branch covers, such as Damage above 35 or Health between 0 and 1.
        if (type == "Health")
        {

            if (levelcurrent == 0)
            {

                getcurrentlevel = 0;

            }


            if (levelcurrent == 1)
            {

                getcurrentlevel = levelcurrent * 10f * levelcurrent;

            }

            if (levelcurrent > 1 && levelcurrent <= 5)
            {

                // Health 3 gives 3 * 5 * 3 = 45; level 10 gives 400, the same as any level above
                // 10.
                getcurrentlevel = levelcurrent * 5 * levelcurrent;

            }

            if (levelcurrent > 5 && levelcurrent <= 10)
            {

                getcurrentlevel = levelcurrent * 4 * levelcurrent;

            }

            if (levelcurrent > 10)
            {

                getcurrentlevel = 400;

            }

        }



        if (type == "Damage")
        {

            if (levelcurrent == 0)
            {

                getcurrentlevel = 0;

            }


            if (levelcurrent > 0 && levelcurrent <= 4)
            {

                getcurrentlevel = levelcurrent * 5;

            }

            if (levelcurrent > 4 && levelcurrent <= 10)
            {

                getcurrentlevel = levelcurrent * 10;

            }

            if (levelcurrent > 10 && levelcurrent <= 20)
            {

                getcurrentlevel = levelcurrent * 20;

            }

            if (levelcurrent > 20 && levelcurrent <= 34)
            {

                getcurrentlevel = levelcurrent * 30;

            }

            // Level 35 uses the same formula as levels 21 to 34, giving 1050.
            if (levelcurrent == 35)
            {

                getcurrentlevel = levelcurrent * 30;

            }

        }





        if (type == "Speed")
        {

            if (levelcurrent == 0)
            {

                getcurrentlevel = 7;

            }

            if (levelcurrent > 0 && levelcurrent <= 9)
            {

                // Speed grows linearly from 7; level 10 gives 9.5 + 7 = 16.5.
                getcurrentlevel = (levelcurrent * 0.95f) + 7;

            }

            if (levelcurrent == 10)
            {

                getcurrentlevel = (levelcurrent * 0.95f) + 7;

            }

        }

        if (type == "Rate")
        {

            if (levelcurrent == 0)
            {

                getcurrentlevel = 7;

            }

            if (levelcurrent > 0 && levelcurrent <= 24)
            {

                // Rate grows by 0.02 per level; level 25 gives 7.5.
                getcurrentlevel = (levelcurrent * 0.02f) + 7;

            }

            if (levelcurrent == 25)
            {

                getcurrentlevel = (levelcurrent * 0.02f) + 7;

            }

        }






        if (type == "Range")
        {

            if (levelcurrent == 0)
            {

                getcurrentlevel = 21;

            }

            if (levelcurrent > 0 && levelcurrent <= 34)
            {

                // Range grows by 2.5 per level from 21; level 35 gives 108.5.
                getcurrentlevel = (levelcurrent * 2.5f) + 21;

            }

            if (levelcurrent == 35)
            {

                getcurrentlevel = (levelcurrent * 2.5f) + 21;

            }

        }




        return getcurrentlevel;






    }



    public static void savelevelupgrades(int Value, string Type)
    {




        string textname = "error";


        int yek = Value;



        // Same three-copy scheme as savePlayerHealth, under a suffix chosen by Type; an unknown
        // Type writes under the "error" suffix.
        int bb = yek * 50 / 2;



        int cc = bb * 50 / 2;



        int dd = cc * 30 / 2;




        if (Type == "Health")
        {


            textname = "htlaehrats";


        }

        if (Type == "Damage")
        {


            textname = "egamadrats";


        }


        if (Type == "Speed")
        {


            textname = "ratfarrats";

        }

        if (Type == "Rate")
        {


            textname = "akilograts";

        }



        if (Type == "Range")
        {


            textname = "ikilograts";

        }



        PlayerPrefs.SetInt("1trap" + textname, bb);

        PlayerPrefs.SetInt("2trap" + textname, cc);

        PlayerPrefs.SetInt("3trap" + textname, dd);


        // Plain copy; the prefix matches the rupee amount key, but the suffix keeps the entries
        // apart.
        PlayerPrefs.SetInt("eepuresep" + textname, yek);


    }




    public static int loadlevelupgrades(string type)
    {



        // Suffixes must match savelevelupgrades exactly; otherwise the load reads absent keys,
        // everything is 0, and 0 is returned.
        string textname = "error";


        if (type == "Health")
        {

            textname = "htlaehrats";


        }

        if (type == "Damage")
        {

            textname = "egamadrats";

        }


        if (type == "Speed")
        {

            textname = "ratfarrats";


        }

        if (type == "Rate")
        {

            textname = "akilograts";


        }



        if (type == "Range")
        {

            textname = "ikilograts";

        }






        int nn;



        int ee = PlayerPrefs.GetInt("eepuresep" + textname);


        int ff = PlayerPrefs.GetInt("3trap" + textname);


        int gg = ff * 2 / 30;


        int hh = gg * 2 / 50;


        int ii = hh * 2 / 50;


        // A mismatch returns 5, as in the other checked loaders.
        if (ii == ee)
        {

            nn = ii;


        }
        else
        {

            nn = 5;


        }


        return nn;



    }




    public static void savetotalupdradevalue(float Value, string Type)
    {

        string textname = "error";

        float yek = Value;

        // Float version of the three-copy scheme with its own suffixes. The Health suffix is the
        // same text as savePlayerHealth's plain key, but every key here adds a prefix, so they
        // stay distinct.
        float bb = yek * 50 / 2;

        float cc = bb * 50 / 2;

        float dd = cc * 30 / 2;




        if (Type == "Health")
        {


            textname = "htlaehigadnij";


        }

        if (Type == "Damage")
        {


            textname = "egamadtuom";


        }


        if (Type == "Speed")
        {

            textname = "ratfar";


        }

        if (Type == "Rate")
        {

            textname = "ikilogitag";

        }



        if (Type == "Range")
        {

            textname = "ikilogamis";


        }



        PlayerPrefs.SetFloat("1trap" + textname, bb);

        PlayerPrefs.SetFloat("2trap" + textname, cc);

        PlayerPrefs.SetFloat("3trap" + textname, dd);

        PlayerPrefs.SetFloat("eepuresep" + textname, yek);


    }



    public static float loadtotalupgradevalue(string type)
    {




        string textname = "error";


        if (type == "Health")
        {

            textname = "htlaehigadnij";


        }

        if (type == "Damage")
        {

            textname = "egamadtuom";


        }


        if (type == "Speed")
        {

            textname = "ratfar";


        }

        if (type == "Rate")
        {

            textname = "ikilogitag";


        }



        if (type == "Range")
        {

            textname = "ikilogamis";

        }



        float nn;

        float ee = PlayerPrefs.GetFloat("eepuresep" + textname);


        float ff = PlayerPrefs.GetFloat("3trap" + textname);


        // Rebuild from dd: saving 2 stores 50, 1250 and 18750, and 18750 * 2 / 30 = 1250, * 2 / 50
        // = 50, * 2 / 50 = 2.
        float gg = ff * 2 / 30;


        float hh = gg * 2 / 50;


        float ii = hh * 2 / 50;


        // Exact float equality between the rebuilt and plain values decides the result; otherwise
        // 5 is returned.
        if (ii == ee)
        {

            nn = ii;


        }
        else
        {

            nn = 5;


        }


        return nn;



    }





    //stats



    public static void savestats(int Value, string Type)
    {


        string textname = "error";


        int yek = Value;


        // Stats use the same three-copy int scheme, with the plain copy under its own prefix. Type
        // names must match loadstats exactly, including "Complition".
        int bb = yek * 50 / 2;


        int cc = bb * 50 / 2;


        int dd = cc * 30 / 2;


        




        if (Type == "Highscore")
        {


            textname = "esbasadayjkna";


        }

        if (Type == "Complition")
        {


            textname = "irupirud";

        }

        if (Type == "Boss")
        {

            textname = "tuamnatehs";


        }


        if (Type == "Stone")
        {

            textname = "iudajrahttap";

        }

        if (Type == "TotalFriends")
        {

            textname = "eyahcabtsod";

        }



        if (Type == "TotalKills")
        {

            textname = "tuamnamhsud";

        }




        if (Type == "TotalSouls")
        {

            textname = "amtaanamhsud";

        }


        if (Type == "Warstat")
        {

            textname = "aluhkahdduy";

        }




        if (Type == "TotalBuilds")
        {

            textname = "edotrahg";

        }







        PlayerPrefs.SetInt("1trap" + textname, bb);

        PlayerPrefs.SetInt("2trap" + textname, cc);

        PlayerPrefs.SetInt("3trap" + textname, dd);

        PlayerPrefs.SetInt("itihts" + textname, yek);


    }



   



    public static int loadstats(string type)
    {


        string textname = "error";


        if (type == "Highscore")
        {

            textname = "esbasadayjkna";


        }

        if (type == "Complition")
        {

            textname = "irupirud";

        }

        if (type == "Boss")
        {

            textname = "tuamnatehs";


        }


        if (type == "Stone")
        {

            textname = "iudajrahttap";

        }

        if (type == "TotalFriends")
        {

            textname = "eyahcabtsod";

        }



        if (type == "TotalKills")
        {

            textname = "tuamnamhsud";

        }




        if (type == "TotalSouls")
        {

            textname = "amtaanamhsud";

        }


        if (type == "Warstat")
        {

            textname = "aluhkahdduy";

        }




        if (type == "TotalBuilds")
        {

            textname = "edotrahg";

        }




        int vcz;


        int ee = PlayerPrefs.GetInt("itihts" + textname);


        int ff = PlayerPrefs.GetInt("3trap" + textname);


        int gg = ff * 2 / 30;


        int hh = gg * 2 / 50;


        int ii = hh * 2 / 50;


        // A stat whose copies disagree reads as 5; a stat never saved reads as 0.
        if (ii == ee)
        {

            vcz = ii;


        }
        else
        {

            vcz = 5;

        }



        return vcz;


    }




    public static void htlaehtnerrucpmetevas(int htlaehpmettnerrux)
    {


        int aa = htlaehpmettnerrux;


        // Stored as value * 5 with no check copy, so 7 is stored as 35.
        int bb = aa * 10 / 2;



        PlayerPrefs.SetInt("htlaehlacol", bb);


    }


    public static int htlaehpmettnerrucdaol()
    {

        int ee = PlayerPrefs.GetInt("htlaehlacol", 000);

        // 35 * 2 / 10 = 7; integer division drops the remainder of any stored value not divisible
        // by 5.
        int ff = ee * 2 / 10;

        return ff;



    }






    //total mission available 


    public static void save_TotalMissionss(int z)
    {

        // Plain int; load_TotalMissions returns 0 when it is unset.
        PlayerPrefs.SetInt("snoissimelbaliava", z);

    }



    public static int load_TotalMissions()
    {

        int d = PlayerPrefs.GetInt("snoissimelbaliava", 000);

        return d;


    }


    public static void set_Best_Time(float time_Data, string t_Key)
    {

        // The caller chooses the key; get_Best_Time returns 0 for a key that was never set.
        PlayerPrefs.SetFloat(t_Key, time_Data);


        Debug.Log("Current Key = " + t_Key);

        Debug.Log("Current best Time  = " + time_Data);

    }

    public static float get_Best_Time(string cc_key)
    {

        float aa = PlayerPrefs.GetFloat(cc_key, 000);

        Debug.Log("Main_Best Time = " + aa);

        return aa;

    }

  
    public static void set_survival(bool isSurvival,string s_key)
    {



        int aa;


        if (isSurvival)
        {

            aa = 1;

        }
        else
        {


            aa = 0;


        }




        // Stored as 1 or 0; get_survival treats only 1 as true, so an absent key reads false.
        PlayerPrefs.SetInt(s_key, aa);



    }
    public static bool get_survival(string s_get_key)
    {

        

        bool result;

        int cc = PlayerPrefs.GetInt(s_get_key);



        if (cc == 1)
        {


            result = true;


        }
        else
        {

            result = false;

        }


        return result;




    }

    public static bool get_gun_state(string key,string hash1,string hash2)
    {

        // The pair is passed to Initialize before the read and also wraps the key, so get and set
        // must use the same key and pair.
        ZPlayerPrefs.Initialize(hash1, hash2);

        string galaxy_st = ZPlayerPrefs.GetString(hash2 + key + hash1);

        // True only when the stored string equals the key itself, which is what set_gun_state
        // writes.
        if(galaxy_st == key)
        {



            return true;

        }



        return false;

    }

    public static void set_gun_state(string key,string hash1,string hash2)
    {


        ZPlayerPrefs.Initialize(hash1, hash2);

        ZPlayerPrefs.SetString(hash2 + key + hash1,key);


    }








    public static  string get_gun(string hasha,string hashb)
    {


        ZPlayerPrefs.Initialize(hasha,hashb);



        // One fixed key holds the gun name, so each call to set_gun replaces the previous one.
        string cc = ZPlayerPrefs.GetString("rayihtah");
     
 

        return cc;

    }

    public static void set_gun(string gkey,string hasha,string hashb)
    {



        ZPlayerPrefs.Initialize(hasha,hashb);

        ZPlayerPrefs.SetString("rayihtah", gkey);


        Debug.Log("gun " + gkey  +  " Unlocked");






    }







}

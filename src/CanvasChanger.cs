/*
 * Drives the main menu: it picks between story and survival mode, lets the player choose a level
 * and mission, shows which ones are unlocked, and hands off to the game scene. Awake and Start
 * read progress from SaveGame and PlayerPrefs. Menu buttons then call ChangePanel, Leveltextchange
 * and missionselect, which set CurrentLevel and CurrentMission. Every frame, Update reapplies the
 * level and mission lock state from levelcompleted and missioncompleted. LoadMission saves the
 * chosen pair, then ShowRewardedAd either plays an ad or loads scene 1 directly, and every ad
 * result also loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
public class CanvasChanger : MonoBehaviour
{
	/// <summary>
	/// Serialized key, defaulting to "zero". It is passed to SaveGame.set_survival on each mode
	/// switch and is also written by yektes under the PlayerPrefs key "yek".
	/// </summary>
	[SerializeField] protected string sxoktey = "zero";	
    public bool Is_Full_Version = false;
    public int totalmissions = 0;
	/// <summary>
	/// Raw "newPlayer" pref read in Awake. PlayerPrefs.GetInt returns 0 when the key is absent, so
	/// a fresh install reads 0 and takes the first-launch branch.
	/// </summary>
	public int NewPlayer = 0;	
	public bool FirstTime_Playing = false;	
	public GameObject Mainmenu;
	public GameObject Store;
	public GameObject Page2gameMode;
	public GameObject Page3StoryMode;
    public GameObject Page4SurvivalmodeMode;	
	public GameObject Missions, lOADING;
	/// <summary>
	/// missions and levelss are indexed 0 to 15 by the lock and unlock passes, so each needs at
	/// least 16 entries.
	/// </summary>
	public GameObject[] missions,levelss;
	public GameObject[] MainMenuImages;
	public GameObject qUALITYsETTINGoBJ;
	public Text GameTypeText,Leveltext,DetailsText;
	public GameObject Level_1,Level_2,Level_3,Level_4,Level_5,Level_6;
	public GameObject NotiPanel;
	/// <summary>
	/// Needs at least three entries: index 1 is shown in survival mode, and indices 0 and 2 in
	/// story mode.
	/// </summary>
	public GameObject[] Containers;
	/// <summary>
	/// 0 means no level picked; 1 to 6 are story levels and 10 is survival, the only values
	/// missionselect and the lock passes act on.
	/// </summary>
	private int CurrentLevel = 0;
	/// <summary>
	/// 0 means no mission picked; LoadMission still proceeds with it.
	/// </summary>
	private int CurrentMission = 0;

    private string MissionDetails = string.Empty;	
	[SerializeField] private string Pass = string.Empty;
	[SerializeField] private string salt = string.Empty;

	//   save details
	public int levelcompleted;
	/// <summary>
	/// Highest completed mission per level, indexed by level minus one, so level 1 uses index 0 and
	/// survival's level 10 uses index 9. Start fills indices 0 to 10, so it needs at least 11
	/// entries.
	/// </summary>
	public int[] missioncompleted;
	public int areacompleted;
	public int[] locationcompleted;
	public bool is_survivalmode = false;
	private Animator anim;

	public bool EnableLogs = false;

    public string[] gundata;

    ScreenQuality scriptQuality;

   /// <summary>
   /// Looks up ScreenQuality on the settings object on every call and passes the flag straight
   /// through.
   /// </summary>
   public void setQuality(bool a)
	{
		scriptQuality = qUALITYsETTINGoBJ.GetComponent<ScreenQuality>();
		scriptQuality.SetQualityResolution(a);
	}

    void Awake ()
	{
        // Turns Unity's default logger on or off for the whole app from the inspector flag.
        Debug.logger.logEnabled = EnableLogs;        
        anim = GetComponent<Animator>();
		levelcompleted = SaveGame.loadlevelcomplete();
      
        NewPlayer = PlayerPrefs.GetInt("newPlayer");

        // First launch: marks the player as seen, resets the story level pref to 0, stores under
        // "ehemagarupah" a string chosen by Is_Full_Version, applies quality with true and grants
        // the starting gun.
        if (NewPlayer == 0 )
        {
            FirstTime_Playing = true;
            PlayerPrefs.SetInt("newPlayer", 1);
            PlayerPrefs.SetInt("leveldetceles", 0);
            // if Is_Full_Version is true then set ehemagarupah to " ehemagayanluklibah "
            if(Is_Full_Version)
            {
                PlayerPrefs.SetString("ehemagarupah", "ehemagayanluklibah");
                Debug.Log("yes is Full Version");
            }
            //if Is_Full_Version is false then set ehemagarupah to " ehihanemagayanihn "
            else
            {
                PlayerPrefs.SetString("ehemagarupah", "ehihanemagayanihn");
                Debug.Log("No is Not Full Version");
            }
            
            setQuality(true);
            FirstPlayThrough();
        }
        // NewPlayer still holds the value read above, so on a first launch this branch is skipped
        // and Selected_Level only runs on later launches.
        if (NewPlayer == 1)
        {
            FirstTime_Playing = false;
            Selected_Level();
        }
        
        // Runs on every launch, so on a first launch setQuality is called with true and then with
        // false.
        setQuality(false);
    }

	public void FirstPlayThrough()
	{
        // gundata needs at least one entry; its first element is stored both as the gun and as its
        // state.
        SaveGame.set_gun(gundata[0],"GUN_KEY_PLACEHOLDER","GUN_SALT_PLACEHOLDER");
        SaveGame.set_gun_state(gundata[0], "GUN_STATE_KEY_PLACEHOLDER","GUN_STATE_SALT_PLACEHOLDER");

        Debug.Log("///////////fffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffffff");
    }

	void Start () 
	{
		// Loads stored progress for indices 0 to 10, so the first Update's mission passes use
		// saved counts rather than inspector values.
		SaveGame.save_TotalMissionss(totalmissions);

        for (int i = 0; i <=10; i++) 
		{
			missioncompleted[i] = SaveGame.loadmissioncomplete(i);
		}
       
        Page2gameMode.SetActive (false);
		Page3StoryMode.SetActive (false);
		Page4SurvivalmodeMode.SetActive(false);
        lOADING.SetActive (false);
	}
	

	/// <summary>
	/// While a level is selected, every frame resets the level buttons and the current level's
	/// mission buttons from saved progress, so state set elsewhere on those objects is overwritten
	/// on the next frame.
	/// </summary>
	void Update () 
	{	
		levellock();
		levelunlock();
		missionlock();
		missionunlock();
	}

	/// <summary>
	/// Restores the last level from the pref of the active mode and routes it through
	/// Leveltextchange, which also sets CurrentLevel.
	/// </summary>
	void Selected_Level()
	{
        int tl;
        if (is_survivalmode)
        {
            tl = PlayerPrefs.GetInt("leveldetcelessur");
        }
        else
            tl = PlayerPrefs.GetInt("leveldetceles");

		Leveltextchange(tl);
	}

	public void Leveltextchange(int level)
	{
		Leveltext.text = "Level : " + level.ToString ();

        // In survival mode the pref is always set to 10, whatever level is passed. Story mode
        // stores the passed level so Selected_Level can restore it next time.
        if (is_survivalmode)
        {
            CurrentLevel = level;
            CurrentMission = 0;
            DetailsText.text = "Survive All The Waves";
            PlayerPrefs.SetInt("leveldetcelessur", 10);
        }
		else
        {
            CurrentLevel = level;
            CurrentMission = 0;
            DetailsText.text = "Select a mission to see details";
            PlayerPrefs.SetInt("leveldetceles", level);
        }
        Missions.SetActive (true);
	}

    void Selected_mission()
    {
        missionselect(1);
    }


    /// <summary>
    /// Panel codes: 0 and 5 return to the main menu, and 5 also hides the notification panel. 1, 4
    /// and 6 open the mode page, 2 opens story level selection, 3 opens the survival page and 8
    /// opens survival level selection. Any other code changes nothing.
    /// </summary>
    public void ChangePanel(int Changer)
    {
        if( Changer == 0)
        {
			Page2gameMode.SetActive (false);
			Page3StoryMode.SetActive (false);
			Page4SurvivalmodeMode.SetActive (false);
			enableDisableemainmenuimages(true);

        }

		if (Changer == 1)
        {
            anim.SetBool("Page2", true);
			Page2gameMode.SetActive (true);
			Page3StoryMode.SetActive (false);
			Page4SurvivalmodeMode.SetActive (false);
			hidenotipan();
			enableDisableemainmenuimages(false);
        
        }
			
		if (Changer == 2)
        {
			Page2gameMode.SetActive(false);
            // The mode must be switched before Selected_Level, because Selected_Level uses
            // is_survivalmode to choose which pref to read.
            DeactivateSurvivalMode();
            
            Page3StoryMode.SetActive (true);	
			Missions.SetActive (false);
			Page4SurvivalmodeMode.SetActive (false);
			hidenotipan();	
			enableDisableemainmenuimages(false);
			Selected_Level();		
        }            
        if(Changer == 3)
		{
			Page2gameMode.SetActive (false);
			Page3StoryMode.SetActive (false);
			Missions.SetActive (false);
			Page4SurvivalmodeMode.SetActive (true);	
			hidenotipan();	
			enableDisableemainmenuimages(false);
		}
		if (Changer == 4) 
        {
			Page2gameMode.SetActive (true);
			Page3StoryMode.SetActive (false);
			Missions.SetActive (false);
			Page4SurvivalmodeMode.SetActive (false);	
			hidenotipan();	
			enableDisableemainmenuimages(false);
		}		
        if(Changer == 5)
        {
            Page2gameMode.SetActive(false);
            Page3StoryMode.SetActive(false);
            Page4SurvivalmodeMode.SetActive(false);
            hidenotipan();
            enableDisableemainmenuimages(true);
        }
		if (Changer == 6) 
        {
			Page2gameMode.SetActive (true);
			Page3StoryMode.SetActive (false);
			Missions.SetActive (false);
			Page4SurvivalmodeMode.SetActive (false);	
			hidenotipan();
        }

        if(Changer == 8)
        {
            Page2gameMode.SetActive(false);
            // ActivateSurvivalMode writes 10 to the survival pref, so the Selected_Level call
            // below shows Level 10 and sets CurrentLevel to 10.
            ActivateSurvivalMode();

            Page3StoryMode.SetActive(true);
            Missions.SetActive(false);
            Page4SurvivalmodeMode.SetActive(false);
            hidenotipan();
            enableDisableemainmenuimages(false);
            Selected_Level();


        }
        

    }

    public void enableDisableemainmenuimages(bool type)
	{
		for(int i = 0; i < MainMenuImages.Length ; i ++)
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

	public void Detailstextchange(string Details)
	{

			DetailsText.text = Details;


	}

	/// <summary>
	/// Survival mode forces level 10. With no level chosen, only a prompt is shown. Levels 1 to 6
	/// and 10 load mission details, and any other level value does nothing.
	/// </summary>
	public void missionselect(int mission)
	{
        if (is_survivalmode)
        {
            CurrentLevel = 10;
        }
			if(CurrentLevel == 0)
			{
					DetailsText.text = "Select a level first ";
			return;
			}
			
			else
			if(CurrentLevel == 1)
			{
			missiontoload(mission,CurrentLevel);
			}
			else
			if(CurrentLevel == 2)
			{
			missiontoload(mission,CurrentLevel);
			}
			else
			if(CurrentLevel == 3)
			{
			missiontoload(mission,CurrentLevel);
			}
			else
			if(CurrentLevel == 4)
			{
			missiontoload(mission,CurrentLevel);
			}
			else
			if(CurrentLevel == 5)
			{
			missiontoload(mission,CurrentLevel);
			}
			else
			if(CurrentLevel == 6)
			{
			missiontoload(mission,CurrentLevel);
            }
            else
            if (CurrentLevel == 10)
            {
                missiontoload(mission, CurrentLevel);
            }
	}

	/// <summary>
	/// The "Currenet leve" text stays only when SaveGame returns empty details for this mission and
	/// level; otherwise the details replace it.
	/// </summary>
	void missiontoload(int missiontoloadonclick,int level)
	{
		CurrentMission = missiontoloadonclick ;

		DetailsText.text = "Currenet leve is - " + CurrentLevel.ToString() + " And Current mission is : " + missiontoloadonclick.ToString();
		MissionDetails = SaveGame.loadMissiondetails (CurrentMission , CurrentLevel , 0);		
			if(MissionDetails != string.Empty)
			{
					DetailsText.text = MissionDetails;	
			}
				
	}

	/// <summary>
	/// Hides levels past the completed count: with levelcompleted = 2, Level_4, Level_5 and Level_6
	/// are hidden. Level_1 is never hidden here.
	/// </summary>
	void levellock()
	{
		if( levelcompleted<= 0 )
		{
			Level_2.SetActive (false);
		}
		if(levelcompleted <= 1 )
		{
			Level_3.SetActive (false);
		}
		if(levelcompleted <= 2 )
		{
			Level_4.SetActive (false);
		}
		if(levelcompleted <= 3 )
		{
			Level_5.SetActive (false);
		}
		if(levelcompleted <= 4 )
		{
			Level_6.SetActive (false);
		}
	}

	/// <summary>
	/// Shows levels up to one past the completed count: with levelcompleted = 2, Level_1 to Level_3
	/// are shown, so together with levellock exactly three levels stay visible.
	/// </summary>
	void levelunlock()
	{
		if( levelcompleted >= 0 )
		{
			Level_1.SetActive (true);
		}
		if(levelcompleted >= 1 )
		{
			Level_2.SetActive (true);
		}
		if(levelcompleted >= 2 )
		{
			Level_3.SetActive (true);
		}
		if(levelcompleted >= 3 )
		{
			Level_4.SetActive (true);
		}
		if(levelcompleted >= 4 )
		{
			Level_5.SetActive (true);
		}
		if(levelcompleted >= 5 )
		{
			Level_6.SetActive (true);
		}
	}

	/// <summary>
	/// Hides story mission buttons beyond the current level's completed count: with
	/// missioncompleted[0] = 3 on level 1, missions[4] to missions[15] are hidden. Only missions is
	/// hidden here, never levelss.
	/// </summary>
	void missionlock()
	{
        if (CurrentLevel == 1)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[0] < i)
                {
                     missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 2)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[1] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 3)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[2] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 4)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[3] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 5)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[4] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 6)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[5] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
        if (CurrentLevel == 10)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[9] < i)
                {
                    missions[i].SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// Shows entries 0 up to the current level's completed count, using missions in story mode and
	/// levelss in survival. With a count of 3, entries 0 to 3 are shown.
	/// </summary>
	void missionunlock()
	{
        if(CurrentLevel == 1)
		{
			for(int i = 0; i <= 15 ; i++)
			{
				if(missioncompleted[0] >= i)
				{
                    if (!is_survivalmode) {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                       levelss[i].SetActive(true);
                    }
				}
			}		
		}
		if(CurrentLevel == 2)
		{
			for(int i = 0; i <= 15 ; i++)
			{
				if(missioncompleted[1] >= i)
				{
                    if (!is_survivalmode) {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                       levelss[i].SetActive(true);
                    }
				}
			}		
		}
		if(CurrentLevel == 3)
		{
			for(int i = 0; i <= 15 ; i++ )
			{
				if(missioncompleted[2] >= i)
				{
                    if (!is_survivalmode)
                    {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                        levelss[i].SetActive(true);
                    }
				}
			}		
		}
		if(CurrentLevel == 4)
		{
			for(int i = 0; i <= 15 ; i ++)
			{
				if(missioncompleted[3] >= i)
				{
                    if (!is_survivalmode)
                    {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                        levelss[i].SetActive(true);
                    }
				}
			}		
		}
		if(CurrentLevel == 5)
		{
			for(int i = 0; i <= 15 ; i++)
			{
				if(missioncompleted[4] >= i)
				{
                    if (!is_survivalmode) {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                        levelss[i].SetActive(true);
                    }
				}
			}		
		}
		if(CurrentLevel == 6)
		{
			for(int i = 0; i <= 15 ; i++)
			{
				if(missioncompleted[5] >= i)
				{
                    if (!is_survivalmode)
                    {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                        levelss[i].SetActive(true);
                    }
                }
			}		
        }
        if (CurrentLevel == 10)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (missioncompleted[9] >= i)
                {
                    if (!is_survivalmode)
                    {
                        missions[i].SetActive(true);
                    }
                    else
                    {
                        levelss[i].SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes progress at index CurrentLevel minus one, the same index the lock passes read, then
    /// reloads that entry. CurrentLevel must therefore be at least 1 here.
    /// </summary>
    public void completemission()
	{
		int missionNumber = CurrentMission;
        int number = CurrentLevel - 1;
		SaveGame.savemissioncomplete(missionNumber,number);
		missioncompleted[number] = SaveGame.loadmissioncomplete(number);
	}

	/// <summary>
	/// Reloads after saving, so the next Update's level passes use the new count.
	/// </summary>
	public void completelevel()
	{
		SaveGame.savelevelcomplete(CurrentLevel);
		levelcompleted = SaveGame.loadlevelcomplete();
	}

	/// <summary>
	/// Survival mode saves level 10. A mission of 0 only sets a prompt; the method still saves
	/// mission 0 and goes on to start the load.
	/// </summary>
	public void LoadMission()
	{
        if (CurrentLevel == 0)
        {
            DetailsText.text = "Select a LEVEL first ";
            return;
        }
        int mn; int lvl;
        if (is_survivalmode)
        {
            mn = CurrentMission;
            lvl = 10;

        }
        else
        {
            mn = CurrentMission;
            lvl = CurrentLevel;
        }
			if(CurrentMission == 0)
			{
					DetailsText.text = " MISSION first ";
					mn = 0;

            }

		SaveGame.savecurrentmiss (mn);
		SaveGame.savecurrentlevel (lvl);

        ShowRewardedAd();

		lOADING.SetActive (true);
	}

	public void Showstore()
	{
		Mainmenu.SetActive (false);
		Store.SetActive (true);
	}

    /// <summary>
    /// Switches to survival: shows container 1 and hides 0 and 2, stores the mode with sxoktey, and
    /// reloads levelcompleted after that store.
    /// </summary>
    public void ActivateSurvivalMode()
    {
        is_survivalmode = true;
        CurrentLevel = 10;
        Containers[0].SetActive(false);
        Containers[1].SetActive(true);
        Containers[2].SetActive(false);
        SaveGame.set_survival(is_survivalmode, sxoktey);
        yektes();
        levelcompleted = SaveGame.loadlevelcomplete();
        GameTypeText.text = "Survival Mode";
        PlayerPrefs.SetInt("leveldetcelessur", 10);

    }
    /// <summary>
    /// Mirror of ActivateSurvivalMode for story mode; unlike it, this does not touch the survival
    /// level pref.
    /// </summary>
    public void DeactivateSurvivalMode()
    {
        is_survivalmode = false;
        Containers[1].SetActive(false);
        Containers[0].SetActive(true);
        Containers[2].SetActive(true);
        SaveGame.set_survival(is_survivalmode, sxoktey);
        yektes();
        levelcompleted = SaveGame.loadlevelcomplete();
        GameTypeText.text = "Story Mode";

    }

  protected void yektes()
  {
      PlayerPrefs.SetString("yek", sxoktey);
  }

public void OpenQuality()
    {
        qUALITYsETTINGoBJ.SetActive(true);
    }

  /// <summary>
  /// An ad is shown only when the rewarded placement is ready and this is not the full version;
  /// otherwise scene 1 loads at once.
  /// </summary>
  public void ShowRewardedAd()
	{
        if (Advertisement.IsReady("rewardedVideo") && !Is_Full_Version)
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
        else
        {
            Application.LoadLevel(1);
        }
	}

	/// <summary>
	/// Finished, skipped and failed all load scene 1, so the game starts whatever the ad outcome.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Application.LoadLevel(1);

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Application.LoadLevel(1);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Application.LoadLevel(1);
                break;
        }

    }
}

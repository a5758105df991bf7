/*
 * Applies a railgun level to the turret controller on the same GameObject, pushing derived timings
 * and per-level color, material and prefabs into it. CycleLevel and UpdateLevel set the level from
 * code, while Update catches outside changes to CurrentLevel by comparing it with activeLevel, the
 * last level applied. Both paths end in UpdateLevelScripts, which finishes by calling the turret's
 * UpdateRailgunLevel.
 */
using UnityEngine;

public class RWSP_RailgunLevelMngr : MonoBehaviour 
{
	public RailgunLevelTypes CurrentLevel;
	private RailgunLevelTypes activeLevel;
	
	/// <summary>
	/// These four arrays are indexed by the level enum's integer value, so each needs an entry for
	/// every value the enum can take.
	/// </summary>
	public Color[] LevelColors;
	public Material[] LevelMaterials;
	public GameObject[] RailgunBlastPrefabs;
	public GameObject[] RailgunHitPrefabs;
	
	public int CurrentLevelNum = 1;
	
	private RWSP_RailgunBoltEffect railgunEffectScript;
	private RWSP_RailgunTurretController railgunTurretScript;
	
	public float BarrelReloadSpeed = 25.0f;
	
	void Start () 
	{
		railgunTurretScript = gameObject.GetComponent<RWSP_RailgunTurretController>();
		activeLevel = CurrentLevel;
		CurrentLevelNum = (int)activeLevel;
		
		UpdateLevelScripts();
	}
	
	/// <summary>
	/// Steps Level1 through Level10 in order and wraps Level10 back to Level1; any other value
	/// leaves the level unchanged.
	/// </summary>
	public void CycleLevel()
	{
		if(CurrentLevel == RailgunLevelTypes.Level1) 
		{
			UpdateLevel(RailgunLevelTypes.Level2);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level2)
		{
			UpdateLevel(RailgunLevelTypes.Level3);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level3)
		{
			UpdateLevel(RailgunLevelTypes.Level4);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level4)
		{
			UpdateLevel(RailgunLevelTypes.Level5);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level5)
		{
			UpdateLevel(RailgunLevelTypes.Level6);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level6)
		{
			UpdateLevel(RailgunLevelTypes.Level7);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level7)
		{
			UpdateLevel(RailgunLevelTypes.Level8);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level8)
		{
			UpdateLevel(RailgunLevelTypes.Level9);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level9)
		{
			UpdateLevel(RailgunLevelTypes.Level10);
		}
		else if(CurrentLevel == RailgunLevelTypes.Level10)
		{
			UpdateLevel(RailgunLevelTypes.Level1);
		}
	}
	public void UpdateLevel(RailgunLevelTypes levelToUpdateTo)
	{
		activeLevel = levelToUpdateTo;
		CurrentLevel = activeLevel;
		CurrentLevelNum = (int)CurrentLevel;
		UpdateLevelScripts();
		
		Debug.Log("Updating Level to " + activeLevel.ToString());
	}

	private void UpdateLevelScripts()
	{
		//TURRET SCRIPT
		if(railgunTurretScript != null)
		{
			// Example: CurrentLevelNum 1 gives modValue 2, reload speed 25 + 10/2 = 30 and barrel
			// time 4 - 4/2 = 2; higher levels shrink the reload bonus and push barrel time toward
			// 4.
			float modValue = CurrentLevelNum + 1;
			railgunTurretScript.BarrelReloadSpeed = BarrelReloadSpeed + (10.0f / modValue);
			
			float servoBarrelRelFactor = 4f;
			railgunTurretScript.ChangeBarrelTime = servoBarrelRelFactor - (servoBarrelRelFactor / modValue);
			// A modValue of 1 would make the formula give 0, so the barrel time becomes 0.25
			// instead.
			if(modValue == 1.0f)
			{
				railgunTurretScript.ChangeBarrelTime = servoBarrelRelFactor - 3.75f;
			}
			railgunTurretScript.Level = (int)modValue;
			railgunTurretScript.CurrentLevelColor = LevelColors[CurrentLevelNum];
			railgunTurretScript.CurrentLevelMaterial = LevelMaterials[CurrentLevelNum];
			railgunTurretScript.CurrentRailgunBlastPrefab = RailgunBlastPrefabs[CurrentLevelNum];
			railgunTurretScript.CurrentRailgunHitPrefab = RailgunHitPrefabs[CurrentLevelNum];
			railgunTurretScript.UpdateRailgunLevel();
		}
	}

	void Update () 
	{
		if(CurrentLevel != activeLevel)
		{
			UpdateLevel(CurrentLevel);
		}
	}
}

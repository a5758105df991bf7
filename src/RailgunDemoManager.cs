/*
 * Runs a demo scene: it keeps a registry of targets, switches among demo cameras, and draws
 * buttons that change the camera, cycle the turret's level through its LevelManager and retarget
 * the turret. Update rebuilds the level and camera labels each frame for OnGUI to draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class RailgunDemoManager : MonoBehaviour 
{
	public static RailgunDemoManager GlobalAccess;
	
	public List<Transform> RailgunTargetsList;
	public Camera[] DemoCameras;
	
	public RWSP_RailgunTurretController DemoTurretController;
	
	public string packageNameLabel = "Railgun - Weapon Systems Pack ";
	public string versionLabel = " v1.0";
	public string packageCreatorLabel = "Created by, Sample Studio";
	
	public string RailgunLevelLabel;
	public string CameraNumberLabel;
	
	public int currentCameraNum;
	public int currentTargetNum;
	
	void Awake()
	{
		// Static handle the GUI buttons call through.
		GlobalAccess = this;
		// Creating the list here replaces any list set in the inspector, and AssignTargetToList
		// works only after this runs.
		RailgunTargetsList = new List<Transform>();
	}
	void Start () 
	{
		UpdateCurrentCamera();
	}
	public void AssignTargetToList(Transform targetIn)
	{
		RailgunTargetsList.Add(targetIn);
	}
	
	/// <summary>
	/// Moves to the next camera and wraps to index 0 after the last; with three cameras the index
	/// runs 0, 1, 2, 0.
	/// </summary>
	public void ChangeCamera()
	{
		if(currentCameraNum < DemoCameras.Length -1)
		{
			currentCameraNum += 1;
		}
		else
		{
			//LOOP BACK TO 1!
			currentCameraNum = 0;
		}
		UpdateCurrentCamera();
	}
	/// <summary>
	/// Enables only the camera at currentCameraNum and disables every other one.
	/// </summary>
	private void UpdateCurrentCamera()
	{
		if(DemoCameras.Length > 0)
		{
			for(int i = 0; i < DemoCameras.Length; i++)
			{
				if(i == currentCameraNum)
				{
					DemoCameras[i].enabled = true;
				}
				else
				{
					DemoCameras[i].enabled = false;
				}
			}
		}
	}
	public void UpgrateTurret()
	{
		DemoTurretController.LevelManager.CycleLevel();
	}
	
	/// <summary>
	/// Wraps like ChangeCamera and needs at least one registered target, since it always reads the
	/// list at the new index.
	/// </summary>
	public void CycleTarget()
	{
		if(currentTargetNum < RailgunTargetsList.Count -1)
		{
			currentTargetNum += 1;
		}
		else
		{
			//LOOP BACK TO 1!
			currentTargetNum = 0;
		}
		
		DemoTurretController.CurrentTargetTransform = RailgunTargetsList[currentTargetNum];
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(10,10,250,50), packageNameLabel + versionLabel + "\n" + packageCreatorLabel);
		GUI.Label(new Rect(10,50,250,20), RailgunLevelLabel);
		GUI.Label(new Rect(10,70,250,20), CameraNumberLabel);

		if(GUI.Button(new Rect(10,90,180,30), "Change Camera"))
		{
			ChangeCamera();	
		}
		if(GUI.Button(new Rect(10,120,180,30), "Upgrade Turret"))
		{
			GlobalAccess.UpgrateTurret();	
		}
		if(GUI.Button(new Rect(10,150,180,30), "Change Target"))
		{
			GlobalAccess.CycleTarget();	
		}
	}
	void Update()
	{
		if(DemoTurretController != null)
		{
			if(RailgunLevelLabel != null)
			{
				RailgunLevelLabel = "Railgun Level: " + DemoTurretController.Level.ToString();
			}
			if(CameraNumberLabel != null)
			{
				// Shown 1-based, so index 0 of three cameras reads 1 (3).
				CameraNumberLabel = "Active Camera (Total Cameras): " + (currentCameraNum + 1).ToString() + " (" + DemoCameras.Length.ToString() + ")";
			}
		}
	}
}

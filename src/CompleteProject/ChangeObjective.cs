/*
 * Switches the enemy objective on an EnemyManager, either when a collider tagged "Player" enters
 * this trigger or when On_Timer_End is called. Before switching, it can rewrite the manager's
 * custom spawn setup from waypointslive and the A, B, C and Spawn_Time fields. The trigger path
 * then destroys any listed objectives and this object, so it fires once.
 */
using UnityEngine;

namespace CompleteProject
{
public class ChangeObjective : MonoBehaviour {
	public GameObject Manager;
	EnemyManager enemyManager;
	public int objective;
	public int Enemy_level;
    //custom values starts
	public bool DestroyMultipleTriggerObjective = false;
	public GameObject[] ObjectivesToDestroy;
	public bool Custom_Values;
	public int A = 0;	
	public int B = 0;
	public int C = 0;
	public GameObject waypointslive;
	public Waypoints defaultWay;
	public int Spawn_Time = 1;
	//custom values ends
	void setvalues()
	{
			// Copies the first three waypoints into the manager's custom spawn areas and puts
			// waypointslive in waypoint slot 6. waypointslive needs at least three waypoints, and
			// the manager needs at least seven waypoint slots.
			defaultWay = waypointslive.GetComponent<Waypoints>();
			//Spawnpoints
			enemyManager.SpawnAreaCustom[0] = defaultWay.wayPointsall[0];
			enemyManager.SpawnAreaCustom[1] = defaultWay.wayPointsall[1];
			enemyManager.SpawnAreaCustom[2] = defaultWay.wayPointsall[2];		
			enemyManager.Waypoints[6] = waypointslive;
			enemyManager.Customvalues_Set (A,B,C);
			enemyManager.spawnTime = Spawn_Time;
	}

	/// <summary>
	/// The timer path always applies the custom values, unlike the trigger path, which checks
	/// Custom_Values first.
	/// </summary>
	public void  On_Timer_End()
	{
		setvalues();		
		enemyManager.changeobjective(objective,Enemy_level);
	}

	void OnTriggerEnter(Collider other)
		{
			if(other.tag == "Player")
			{
				if(Custom_Values)
				{
					setvalues();
				}

					enemyManager.changeobjective(objective,Enemy_level);
					DestroyMultiple();
				Destroy(this.gameObject);
			}

		
		}

	void DestroyMultiple()
	{
		if(DestroyMultipleTriggerObjective)
		{
		for (int i = 0; i < ObjectivesToDestroy.Length; i++)
			{
				Destroy(ObjectivesToDestroy[i]);
			}
		}
	}

	// Use this for initialization
	void Start () {
		enemyManager = Manager.GetComponent<EnemyManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
}

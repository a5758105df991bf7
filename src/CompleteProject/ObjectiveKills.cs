/*
 * Completes a kill-count objective by polling ManageGame each frame for boss kills, normal kills
 * or both, and comparing the total with a min/max range. It can also mirror itself into
 * ObjectiveMultiple as a bonus objective, pushing its details at Start and its kill progress as
 * that changes. In survival mode the range becomes a cumulative kill target per wave: each reached
 * target moves ManageGame to the next wave and adds that wave's spawn limits, and only the last
 * wave completes the objective. Completion reports state to ObjectiveMultiple and can activate
 * bonus objectives or another object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
	public class ObjectiveKills : MonoBehaviour {
		[Header("//////////////////////////////////////////////////////////////////////////")]
		public bool isBonusObjective;

		[System.Serializable]
		public class BonusObjectivesDetail
		{
			public int SelfIndexOnObjectiveScript;

			public bool UserChioce;
			public string title_BonusObjectives; 
			public string Details_BonusObjectives; 

			public bool bool_Numeric_Collector_Killer;
			public string st_Extra_Info_details; 

			public int it_Total_Needed_Value;
			public int it_Total_Done_Value;
		}
		public BonusObjectivesDetail BonusDetails;
		[Header("//////////////////////////////////////////////////////////////////////////")]
		public bool Boss;
		public bool Boss_With_Normal;
		public int maxKills;
		public int minKills;
		public int totalKills;
		public int indexOfGameobjectonMultipleObjectiveSctipt;
		public int Objectivelevel;
		public bool isFinalObjective;
		public string Finalobjectivetext;
		bool missionCompleted;
		public bool EnableObjectiveOnComplete;
		public GameObject ObjectiveToEnable;
		public bool PartOfMultipleObject;
		public GameObject ObjCompletemultiple;
		/// <summary>
		/// Number of kills already reported as bonus progress. GetKills raises it by at most one
		/// per frame, and SendData brings it level with totalKills.
		/// </summary>
		int UpdateCheck_Value;
		[Header("//////////////////////////////////////////////////////////////////////////")]
		public bool On_Complete_ActivateBonusObj;
		public int[] IndexBonusObjectiveonObjectivesScript;
		[Header("//////////////////////////////////////////////////////////////////////////")]
		GameObject gameManager;
		ManageGame scriptgameManager;
		GameObject objecTives;
		ObjectiveMultiple scriptobjectives;
		ObjectiveCompleteMultiple scriptobjcompMultiple;

		public bool Is_Survival;
		int TotalToKill;

		/// <summary>
		/// Also stores this game object in the entry before SetDetails runs, so the entry points
		/// back to this objective.
		/// </summary>
		public void SetBonusObjectiveDetails () {
			
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].UserChioce = BonusDetails.UserChioce;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Title_text_BonusObjectives = BonusDetails.title_BonusObjectives;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Details_text_BonusObjectives = BonusDetails.Details_BonusObjectives;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Numeric_Collector_Killer = BonusDetails.bool_Numeric_Collector_Killer;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Extra_Info_details = BonusDetails.st_Extra_Info_details;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Needed_Value = BonusDetails.it_Total_Needed_Value;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Done_Value = BonusDetails.it_Total_Done_Value;

			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].GameObjBonusObjective = transform.gameObject;
			scriptobjectives.SetDetails(BonusDetails.SelfIndexOnObjectiveScript);
		}
		public void ActivateBonusObj() {
			for (int i = 0; i < IndexBonusObjectiveonObjectivesScript.Length; i++) {
				scriptobjectives.ActivateBonusObjective(IndexBonusObjectiveonObjectivesScript[i]);
			}
		}
		void Awake () {
			gameManager = GameObject.Find("Gamemanager");
			scriptgameManager = gameManager.GetComponent<ManageGame>();

			objecTives = GameObject.Find("Objectives");
			scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();

			// The min and max of 1 set here are replaced in Start, which zeroes minKills and then
			// builds the first wave's target.
			if (scriptgameManager.is_Survival_Mode) {
				Is_Survival = true;
				minKills = 1;
				maxKills = 1;
			}
		}
		void Start () {
			scriptobjectives.levelMultibleobjectives[indexOfGameobjectonMultipleObjectiveSctipt] = Objectivelevel;

			if(isBonusObjective) {
				SetBonusObjectiveDetails();
			}
			if (Is_Survival) {
				minKills=0;
				getSurvivalData();
			}
		}

		void GetKills () {
			// Compares against totalKills from the previous frame, because the refresh below comes
			// after this check. Example: five kills at once are reported one per frame, unless
			// SendData reports the remainder first.
			if (isBonusObjective && totalKills>UpdateCheck_Value) {
				UpdateCheck_Value+=1;
				scriptobjectives.Update_Extra_Value(BonusDetails.SelfIndexOnObjectiveScript,1);
			}
			if (Boss || Boss_With_Normal) {
				if (Boss) {
					totalKills=scriptgameManager.BosskilledInThisLevel;
				}
				// If Boss and Boss_With_Normal are both set, this later assignment wins.
				if (Boss_With_Normal) {
					totalKills=scriptgameManager.BosskilledInThisLevel+scriptgameManager.TotalkilledinThisMission;
				}
			}
			else {
				totalKills=scriptgameManager.TotalkilledinThisMission;  // nonboss == TotalkilledinThisMission
			}
		}
		public void getenemykills () {
			if (maxKills==minKills && totalKills>=minKills) {
				if (Is_Survival) {
					// Example with total_Waves 3: when cURRENT_wAVE is 0 or 1 the game moves to
					// the next wave, and only at 2 does the objective complete.
					if (scriptgameManager.cURRENT_wAVE+1<scriptgameManager.total_Waves) {
						scriptgameManager.NextWave();
						getSurvivalData();
					}
					else {
						scriptgameManager.WaveStarted=false;
						scriptgameManager.All_Waves_Completed=true;
						scriptgameManager.Save_Wave_Best_time();
						scriptgameManager.show_next_Wave();
						SendData();
					}
				}
				else {
					SendData();
				}
			}
			// This range needs totalKills between min and max inclusive.
			if (maxKills>minKills && totalKills<=maxKills && totalKills>=minKills) {
				SendData();
			}
			if (minKills>maxKills && totalKills>=minKills) {
				SendData();
			}
			CheckReference();
		}
		void SendData () {
			missionCompleted=true;
			if (isBonusObjective) {
				// Flushes progress that GetKills has not yet reported: with totalKills 5 and
				// UpdateCheck_Value 2, the bonus entry gets 3 more.
				int unreported=totalKills-UpdateCheck_Value;
				UpdateCheck_Value=totalKills;
				scriptobjectives.Update_Extra_Value(BonusDetails.SelfIndexOnObjectiveScript,unreported);
			}
			if (On_Complete_ActivateBonusObj) {
				ActivateBonusObj();
			}
			scriptobjectives.SetState(indexOfGameobjectonMultipleObjectiveSctipt,true,Objectivelevel);
			if (isFinalObjective) {
				scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt,Finalobjectivetext);
			}
			else {
				scriptobjectives.isObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt,Finalobjectivetext);
			}
			if (EnableObjectiveOnComplete) {
				ObjectiveToEnable.SetActive(true);
			}
		}
		void CheckReference () {
			if (PartOfMultipleObject) {
			scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
				scriptobjcompMultiple.CheckObjComplete();
			}
		}
		void Update () {
			if (!missionCompleted) {
				GetKills();
				getenemykills();
			}
		}
		void getSurvivalData () {
			// Sums the first three spawn limits of the wave that cURRENT_wAVE names, so each
			// Limit_Spawn needs at least three entries.
			TotalToKill=scriptgameManager.Waves[scriptgameManager.cURRENT_wAVE].Limit_Spawn[0]+scriptgameManager.Waves[scriptgameManager.cURRENT_wAVE].Limit_Spawn[1]+scriptgameManager.Waves[scriptgameManager.cURRENT_wAVE].Limit_Spawn[2];
			Debug.Log("Totaltokill = "+TotalToKill);
			// Adds to the previous target instead of replacing it, because totalKills counts kills
			// across the whole mission. Example: limits 4, 3 and 1 give a target of 8, and a next
			// wave summing 10 raises it to 18. Keeping max equal to min sends survival checks
			// through the first branch of getenemykills.
			minKills=TotalToKill+minKills;
			maxKills=minKills;
		}
	}
}

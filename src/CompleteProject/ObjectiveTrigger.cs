/*
 * Runs the game effects of a trigger volume each time a collider tagged Player enters it. It first
 * sends the player's NavMeshAgent to the trigger's position. Then it runs every action whose
 * Inspector flag is set, in a fixed order, and reports to the shared ObjectiveMultiple component.
 * Awake finds the game manager, objective list, gun barrel, player and enemy manager by scene name
 * and keeps their components. Start reads the enemy level once and, for bonus objectives,
 * registers this trigger's details in the objective list. Unless willDestroyOnLoad removes the
 * object, the actions repeat on every entry.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

namespace CompleteProject
{

	public class ObjectiveTrigger : MonoBehaviour
	{

		/// <summary>
		/// Inspector-edited copy of one bonus objective's display data; SetBonusObjectiveDetails
		/// copies each field into the ObjectiveMultiple bonus entry at SelfIndexOnObjectiveScript.
		/// </summary>
		[Serializable]
		public class BonusObjectivesDetail{
			public int SelfIndexOnObjectiveScript;
			public bool  UserChioce;
			public string title_BonusObjectives;
			public string Details_BonusObjectives;
			public bool bool_Numeric_Collector_Killer;
			public string st_Extra_Info_details;
			public int it_Total_Needed_Value;
			public int it_Total_Done_Value;
		}

		/// <summary>
		/// When true, Start registers BonusDetails with the objective list.
		/// </summary>
		public bool isBonusObjective;
		public BonusObjectivesDetail BonusDetails;

		[Header("//////////////////////////////////////////////////////////////////////////")]
		[Header("//////////////////////////////////////////////////////////////////////////")]
		public bool On_Complete_ActivateBonusObj;
		/// <summary>
		/// Indices into ObjectiveMultiple's bonus objectives that ActivateBonusObj switches on when
		/// On_Complete_ActivateBonusObj is set; an empty array does nothing.
		/// </summary>
		public int[] IndexBonusObjectiveonObjectivesScript;
		[Header("//////////////////////////////////////////////////////////////////////////")]

	
		//- Destroy game object ----------------------------------------------------------------------------//
	   public bool willDestroyOnLoad;
		//---------------------------------------------------------------------------------------------------//

		//declare
		public string TriggerTag;
		//if Statement - declare and define 
		public bool TriggerTypeCoins;


		private int coinsTotal;
		/// <summary>
		/// When set, AddCoins replaces coinstoadd with a random integer from Min_range up to but
		/// not including Max_range; for example 5 and 10 give 5 to 9.
		/// </summary>
		public bool Random_Coins;
		public int coinstoadd;
		public int Min_range;
		public int Max_range;

		protected int coinswithplayer;

		//if Statement - declare and define
		public bool TriggerTypeBullet;
		//if Statement - declare and define
		public bool TriggerTypeNewGun;
		/// <summary>
		/// Two indices: element 0 picks the weapon type and element 1 the gun within that type, as
		/// AddGun uses them.
		/// </summary>
		public  int [] unlockhashdata;
		public  bool UnlockGun;

		public int ammoType;
		public int Bullettoadd;
		public int bulletswithplayer;


		//if Statement - declare and define
		public bool TriggerTypeSaveFriend;


		//if Statement - declare and define
		public bool TriggerTypeHealth;

		//if Statement - declare and define
		public bool TriggerTypeUniqueObjectsfinder;

		//if Statement - declare and define
		public bool TriggerTypeRelicfinder;

		//if Statement - declare and define
		public bool TriggerTypeQuests;

		//if Statement - declare and define
		public bool TriggerTypeMissionComplete;

		//if Statement - declare and define
		public bool TriggerTypeBasic;

		//if Statement - declare and define
		public bool TriggerTypeMusicChanger;
		public AudioClip clipMusic;



		public bool TriggerTypeDialouges;
		public GameObject DialougesContainer;



		//if Statement - declare and define
		public bool isObjective;
		/// <summary>
		/// Slot in ObjectiveMultiple used by both IsAnObjective and FinalObjective.
		/// </summary>
		public int indexOfGameobjectonMultipleObjectiveSctipt;
		public int Objectivelevel;

		//if Statement - declare and define
		public bool isFinalObjective;

		//if Statement - declare and define
		public GameObject[] GameObjectfobasicTriggertoEnable;

		/// <summary>
		/// Shown in the notification pane and passed to ObjectiveMultiple; AddCoins overwrites it
		/// with the coin amount.
		/// </summary>
		public string TextOnObjectiveComplete;

		public int QuantityHealth;
		public int QuantityQuest;

		//int for audio type
		public int audioType;


		public bool PartOfMultipleObject;
		public GameObject ObjCompletemultiple;
		//========================================



		//---------------------------------trigger fields -----------------------------------------------------//
		private int UpdateCheck_Value;
		//------------------------------all script declearation ---------------------------------------------//
		private GameObject gameManager;
		ManageGame scriptgameManager;

		private GameObject objecTives;
		ObjectiveMultiple scriptobjectives;

		private GameObject gunBarrelEnd;
		PlayerShooting scriptPlayerShooting;

		private GameObject player;
		PlayerHealth scriptPlayerHealth;

		ObjectiveCompleteMultiple scriptobjcompMultiple;
		EnemyManager scriptEnemyManager;

		NavMeshAgent navPlayerAgent;
		//------------------------------------------------------------------------------------------------------//
		private int Health;
		private int Enemy_1_Level;





		/// <summary>
		/// Copies every BonusDetails field into the ObjectiveMultiple bonus entry at
		/// SelfIndexOnObjectiveScript and records this GameObject on it. It then calls SetDetails
		/// on ObjectiveMultiple for that entry.
		/// </summary>
		public void SetBonusObjectiveDetails(){

			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].UserChioce = BonusDetails.UserChioce;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Title_text_BonusObjectives = BonusDetails.title_BonusObjectives;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Details_text_BonusObjectives = BonusDetails.Details_BonusObjectives;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Numeric_Collector_Killer = BonusDetails.bool_Numeric_Collector_Killer;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Extra_Info_details = BonusDetails.st_Extra_Info_details;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Needed_Value =  BonusDetails.it_Total_Needed_Value;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].Total_Done_Value = BonusDetails.it_Total_Done_Value;
			scriptobjectives.BonusObjectives[BonusDetails.SelfIndexOnObjectiveScript].GameObjBonusObjective = gameObject;

			scriptobjectives.SetDetails(BonusDetails.SelfIndexOnObjectiveScript);
		}
		public void ActivateBonusObj(){

			for(int i=0; i<IndexBonusObjectiveonObjectivesScript.Length; i++){
				scriptobjectives.ActivateBonusObjective(IndexBonusObjectiveonObjectivesScript[i]);
			}
		}


		/// <summary>
		/// Each named object must exist when this trigger wakes, because every lookup calls
		/// GetComponent directly on the Find result.
		/// </summary>
		void Awake()
		{
			gameManager = GameObject.Find("Gamemanager");
			scriptgameManager = gameManager.GetComponent<ManageGame>(); 


			objecTives = GameObject.Find("Objectives");
			scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();

			gunBarrelEnd = GameObject.Find("GunBarrelEnd");
			scriptPlayerShooting = gunBarrelEnd.GetComponent<PlayerShooting>();

			player = GameObject.Find("Player");
			scriptPlayerHealth = player.GetComponent<PlayerHealth>();

			scriptEnemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();

		}


		/// <summary>
		/// Runs after every Awake, so scriptEnemyManager is already set; the enemy level is read
		/// only here, so later level changes do not reach AddHealth.
		/// </summary>
		void Start()
		{
			Enemy_1_Level = scriptEnemyManager.Level;

			if(isBonusObjective){
				SetBonusObjectiveDetails();
			}

		}

		//winning activated via a colliders
		void OnTriggerEnter (Collider other)
		{
			// If the entering collider is the player...
			if(other.tag == "Player")
			{
				scriptPlayerHealth.anima();
				navPlayerAgent = other.GetComponent<NavMeshAgent>();
				// The entering collider must carry a NavMeshAgent; its destination becomes this
				// trigger's position.
				navPlayerAgent.destination = transform.position;
				// Order matters: CheckTriggerType runs first so that AddCoins can rewrite
				// TextOnObjectiveComplete before ShowNotiPane displays it.
				CheckTriggerType();
				ShowNotiPane();
				CheckReference();

				//... destroy this object

				if(willDestroyOnLoad){
					// Destroy takes effect after the current frame, so every step above has
					// already run.
					Destroy(gameObject);
				}
			}
		}

		void ShowNotiPane()
		{
			scriptobjectives.LowNotiDetailsText.text = TextOnObjectiveComplete;
		}



		/// <summary>
		/// Runs each enabled action in this fixed order, and several flags may be set together.
		/// IsAnObjective runs before AddCoins, so it gets the text from before any coin rewrite.
		/// The final IsTriggerObjectiveComplete call gets the rewritten text.
		/// </summary>
		void CheckTriggerType()
		{
			//---------------------------------------------------------------------------------------- ----------------- ---------- --------

			//is an objective
			if(isObjective){
				IsAnObjective();
			}

			if(On_Complete_ActivateBonusObj){
				ActivateBonusObj();
			}

			//You get coins
			if (TriggerTypeCoins) {
				AddCoins();
			}



			//You get bullets
			if (TriggerTypeBullet) {
				Addbullet();
			}


			//You get Guns
			if (TriggerTypeNewGun) {
				AddGun();
			}


			//You save friend
			if (TriggerTypeSaveFriend) {
				AddSavedFriend();
			}


			//You get Health
			if (TriggerTypeHealth) {
				AddHealth();
			}

			if (TriggerTypeUniqueObjectsfinder) {
				AddUniqueObjects();
			}
			if (TriggerTypeRelicfinder) {
				AddRelic();
			}
			//You get quest
			if (TriggerTypeQuests) {
				AddQuest();
			}

			//You Mission completed
			if (TriggerTypeMissionComplete) {
				CallMissionComplete();
			}


			//You Activate others basic trigger
			if (TriggerTypeBasic) {
				CallBasic();
			}


			//You change backgroundMusic
			if (TriggerTypeMusicChanger) {
				CallMusic();
			}


			if (TriggerTypeDialouges) {
				CallDialouges();
			}

			//is an final objective
			if(isFinalObjective){
				FinalObjective();
			}



			//---------------------------------------------------------------------------------------- ----------------- ---------- --------
			scriptobjectives.IsTriggerObjectiveComplete(TextOnObjectiveComplete, audioType);
		}

		/// <summary>
		/// Adds Bullettoadd to the ammo slot ammoType and keeps the previous count in
		/// bulletswithplayer. It then calls RefreshBullets on the shooting component.
		/// </summary>
		void Addbullet()
		{
			//calculation
			bulletswithplayer = scriptPlayerShooting.Ammo[ammoType];
			//calculation
			scriptPlayerShooting.Ammo[ammoType] = bulletswithplayer + Bullettoadd;
			//update
			scriptPlayerShooting.RefreshBullets ();
		}

		/// <summary>
		/// With UnlockGun set, saves the chosen gun's unlock state from its key and two stored hash
		/// values and reloads the gun types. The gun is activated in either case.
		/// </summary>
		void AddGun()
		{
			//unlock gun set hash to 1
			if (UnlockGun) {
				SaveGame.set_gun_state ( scriptPlayerShooting.weaponTypeOb[unlockhashdata[0]].Guns[unlockhashdata[1]].Gun_Key, scriptPlayerShooting.weaponTypeOb[unlockhashdata[0]].Guns[unlockhashdata[1]].UnlockStateHash1, scriptPlayerShooting.weaponTypeOb[unlockhashdata[0]].Guns[unlockhashdata[1]].UnlockStateHash2 );
				scriptPlayerShooting.LoadGunType(false,true);
			}
			//turn on gun
			scriptPlayerShooting.ActivateGun( unlockhashdata[0], unlockhashdata[1], true );
			Debug.Log ("New Gun Enable");
		}


		/// <summary>
		/// Reads the saved coin total, adds coinstoadd and saves the sum. For example, 120 saved
		/// plus 30 saves 150 and sets the pane text to "+30".
		/// </summary>
		void AddCoins()
		{
			//load
			coinswithplayer = SaveGame.loadtotalRupee ();
			//calculation
			if (Random_Coins) {
				coinstoadd = UnityEngine.Random.Range (Min_range, Max_range);
			}
			coinsTotal = coinswithplayer + coinstoadd;
			//Save
			SaveGame.savetotalRupee (coinsTotal, 1);
			//Update level
			ScoreManager.update_Coins_text ();
			TextOnObjectiveComplete = "+"+coinstoadd;

		}

		void AddSavedFriend()
		{
			//friend save manage game
			scriptgameManager.AddFriendSaved ();
		}

		/// <summary>
		/// Heals by a base amount plus ten per enemy level; QuantityHealth 20 at level 3 gives 20 +
		/// 30 = 50.
		/// </summary>
		void AddHealth(){
			Health = QuantityHealth + (Enemy_1_Level*10);
			scriptPlayerHealth.AddHealth (Health);
		}

		/// <summary>
		/// Adds one per entry, as AddRelic does, while AddQuest adds QuantityQuest.
		/// </summary>
		void AddUniqueObjects()
		{
			// The counters live on ManageGame.
			scriptgameManager.TotalUniqueObjectssinThisMission++;
		}

		void AddRelic()
		{
			scriptgameManager.TotalRelicsinThisMission++;
		}
		void AddQuest()
		{
			scriptgameManager.TotalQuestsinThisMission += QuantityQuest;
		}

		void CallMissionComplete(){
			scriptobjectives.MissionComplete ();
		}

		/// <summary>
		/// Only activates the listed objects; it never deactivates them.
		/// </summary>
		void CallBasic()
		{
			for(int i=0; i<GameObjectfobasicTriggertoEnable.Length; i++){
				GameObjectfobasicTriggertoEnable[i].SetActive(true);
			}
		}

		void CallMusic(){
			scriptobjectives.ChangeMusic(clipMusic);
		}

		void CallDialouges(){
			DialougesContainer.SetActive (true);
		}



		//-------------------------------------------------------------------------------------------------------- ----------------- ---------- --------

		void IsAnObjective()
		{
			// Repeats the caller's isObjective check. It calls SetState on the slot with true and
			// Objectivelevel, then reports completion with the pane text.
			if (isObjective) {
				scriptobjectives.SetState (indexOfGameobjectonMultipleObjectiveSctipt,true,Objectivelevel);
				scriptobjectives.isObjectiveCompleted (indexOfGameobjectonMultipleObjectiveSctipt,TextOnObjectiveComplete);
			}
		}


		void FinalObjective()
		{
			//show conclusion panel in obj script-in objective script
			if (isFinalObjective) {				
				scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt,TextOnObjectiveComplete);
			}				
		}

		//-------------------------------------------------------------------------------------------------------- ----------------- ---------- --------






		void CheckReference()
		{
			// Fetches the ObjectiveCompleteMultiple component again on each entry and asks it to
			// check completion.
			if(PartOfMultipleObject){
				scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
				scriptobjcompMultiple.CheckObjComplete();
			}

		}
	}
}

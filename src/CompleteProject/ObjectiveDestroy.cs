/*
 * Completes an objective when the number of buildings destroyed in the mission, read each frame
 * from ManageGame, falls in the configured range. Start records this objective's level in
 * ObjectiveMultiple and toggles the start-time objects. Update then polls until the objective is
 * marked complete. On success, a main objective reports its state and completion to
 * ObjectiveMultiple, the close-time objects are toggled, and a linked ObjectiveCompleteMultiple is
 * asked to recount its group.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
	public class ObjectiveDestroy : MonoBehaviour {
		public int maxbuildings;
		public int minbuildings;
		public int totalbuildings;
		public bool Is_Not_Mainobjective;
		public int indexOfGameobjectonMultipleObjectiveSctipt;
		public int Objectivelevel;
		public bool isFinalObjective;
		public string Finalobjectivetext;
		bool missionCompleted;
		public bool PartOfMultipleObject;
		public GameObject ObjCompletemultiple;
		GameObject gameManager;
		ManageGame scriptgameManager;
		GameObject objecTives;
		ObjectiveMultiple scriptobjectives;
		ObjectiveCompleteMultiple scriptobjcompMultiple;
		bool checkedtype;
		public bool Enable_GameOBJs_OnStart;
		public GameObject[] GameOBJ_EnableOnStart;
		public bool Disable_GameOBJs_OnStart;
		public GameObject[] GameOBJ_DisableOnStart;
		public bool Enable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_EnableOnClose;
		public bool Disable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_DisableOnClose;
		public bool Disable_On_Close;
		void Awake () {
			gameManager = GameObject.Find("Gamemanager");
			scriptgameManager = gameManager.GetComponent<ManageGame>();

			objecTives = GameObject.Find("Objectives");
			scriptobjectives = objecTives.GetComponent<ObjectiveMultiple>();
		}
		void Start () {
			// This index must be a valid slot in levelMultibleobjectives; SendData uses the same
			// slot for SetState and the completion calls.
			scriptobjectives.levelMultibleobjectives[indexOfGameobjectonMultipleObjectiveSctipt] = Objectivelevel;
			On_Start(); 
		}
		void Getbuildings () {
			totalbuildings=scriptgameManager.TotalbuildingsDestroyedinThisMission;
		}
		/// <summary>
		/// Returns the inverse of Is_Not_Mainobjective.
		/// </summary>
		bool CheckIfIsNainObjective() {
			if (Is_Not_Mainobjective) {
				return false;
			}
			return true;
		}
		public void GetTbuildings () {
			checkedtype=CheckIfIsNainObjective();
			// At most one of the three branches can match per call, because they split on max
			// being equal to, above or below min. In this branch min is only a lower bound: with
			// min and max both 5, a total of 5 or more completes.
			if (maxbuildings==minbuildings && totalbuildings>=minbuildings) {
				if (CheckIfIsNainObjective()) {
					SendData();
				}
				On_Close();
			}
			// With max above min, the total must lie between min and max inclusive.
			if (maxbuildings>minbuildings && totalbuildings<=maxbuildings && totalbuildings>=minbuildings) {
				if (CheckIfIsNainObjective()) {
					SendData();
				}
				On_Close();
			}
			// When min exceeds max, max is ignored; with min 6 and max 2, a total of 6 or more
			// completes.
			if (minbuildings>maxbuildings && totalbuildings>=minbuildings) {
				if (CheckIfIsNainObjective()) {
					SendData();
				}
				On_Close();
			}
			// Runs after any SendData in the same call, so a linked group already reads this
			// objective's state as set.
			CheckReference();
		}
		void CheckReference () {
			if (PartOfMultipleObject) {
			scriptobjcompMultiple = ObjCompletemultiple.GetComponent<ObjectiveCompleteMultiple>();
				scriptobjcompMultiple.CheckObjComplete();
			}
		}
		/// <summary>
		/// Setting missionCompleted stops Update from polling again. Objectives with
		/// Is_Not_Mainobjective never reach this method, so their Update keeps running and On_Close
		/// repeats each frame the range holds, unless Disable_On_Close deactivates this object.
		/// </summary>
		void SendData () {
			missionCompleted=true;
			scriptobjectives.SetState(indexOfGameobjectonMultipleObjectiveSctipt,true,Objectivelevel);
			if (isFinalObjective) {
				scriptobjectives.isFinalObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt,Finalobjectivetext);
			}
			else {
				scriptobjectives.isObjectiveCompleted(indexOfGameobjectonMultipleObjectiveSctipt,Finalobjectivetext);
			}
		}
		void Update () {
			if (!missionCompleted) {
				Getbuildings();
				GetTbuildings();
			}
		}
		void On_Start() {
			enableGameobjectOnStart();
			disableGameobjectOnStart();
		}
		void On_Close() {
			enableGameobjectOnClose();
			disableGameobjectOnClose();
			if (Disable_On_Close) {
				this.gameObject.SetActive(false);
			}
		}
		void enableGameobjectOnStart() {
			if (Enable_GameOBJs_OnStart) {
				for (int i = 0; i < GameOBJ_EnableOnStart.Length; i++) {
						GameOBJ_EnableOnStart[i].SetActive(true);
					}
			}
		}
		void disableGameobjectOnStart() {
			if (Disable_GameOBJs_OnStart) {
				for (int i = 0; i < GameOBJ_DisableOnStart.Length; i++) {
						GameOBJ_DisableOnStart[i].SetActive(false);
					}
			}
		}
		void enableGameobjectOnClose() {
			if (Enable_GameOBJs_OnClose) {
				for (int i = 0; i < GameOBJ_EnableOnClose.Length; i++) {
						GameOBJ_EnableOnClose[i].SetActive(true);
					}
			}
		}
		void disableGameobjectOnClose() {
			if (Disable_GameOBJs_OnClose) {
				for (int i = 0; i < GameOBJ_DisableOnClose.Length; i++) {
						GameOBJ_DisableOnClose[i].SetActive(false);
					}
			}
		}
	}
}

/*
 * Copies a dialogue set into a shared DialogueManager, starts it, and then deactivates this
 * object. The set holds lines, sprite indices and optional audio clips and camera points. Awake
 * and OnEnable both switch the dialogue system object on and fetch its DialogueManager. OnEnable
 * and Start each schedule SetTheDialouges 0.2 s later. The start lists of objects to enable or
 * disable are applied at once, while the on-close lists are copied into the manager's matching
 * fields.
 */
using UnityEngine;

namespace CompleteProject
{
	public class SetDialogues : MonoBehaviour {

	


		public string[] setDialogues;
		public AudioClip[] setaudioDialogues;
	
		public int setTotalSprites;
		public Sprite[] setSprites;
		public int[] setSpriteindex;

		public bool MoveCamera;
		public Transform[] Camera_Transforms;
		public int[] Index_Camera_Transforms;

		public int setTotalDialogues;

		public GameObject DialogSystem;
		DialogueManager scriptDialogues;
		public int IndexDialougeToShow;

		public string TextDialoGComplete;

		public bool AudioDialouges;

		public bool isFirst;

		public bool Enable_GameOBJs_OnStart;
		public GameObject[] GameOBJ_EnableOnStart;

		public bool Disable_GameOBJs_OnStart;
		public GameObject[] GameOBJ_DisableOnStart;

		public bool Enable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_EnableOnClose;

		public bool Disable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_DisableOnClose;

		
		void Awake () {
			DialogSystem.SetActive (true);
			scriptDialogues = DialogSystem.GetComponent<DialogueManager>();
		}


		/// <summary>
		/// Each enable fetches the manager again and schedules the copy 0.2 s later.
		/// </summary>
		void OnEnable () {
			DialogSystem.SetActive (true);
			scriptDialogues = DialogSystem.GetComponent<DialogueManager>();
			Invoke ("SetTheDialouges", 0.2f);
		}

		void Start()
		{
			Invoke ("SetTheDialouges", 0.2f);
		}

		void SetTheDialouges()
		{
			// Cancels every pending Invoke on this component, so the calls scheduled by Start and
			// by the first OnEnable produce a single copy.
			CancelInvoke ();
			scriptDialogues.MoveCamera = MoveCamera;
			// setSprites and the manager's Sprites must hold at least setTotalSprites entries, and
			// the dialogue, sprite-index, camera and audio arrays at least setTotalDialogues.
			for (int i = 0; i < setTotalSprites; i++) {
				scriptDialogues.Sprites [i] = setSprites [i];
			}
			if (MoveCamera) {
				for (int i = 0; i < Camera_Transforms.Length; i++) {
					scriptDialogues.Camera_Transforms [i] = Camera_Transforms [i];
				}
			}

			for (int i = 0; i < setTotalDialogues; i++) {
				scriptDialogues.Dialogues [i] = setDialogues [i];
				scriptDialogues.Spriteindex [i] = setSpriteindex [i];
				if (MoveCamera) {
					scriptDialogues.Index_Camera_Transforms [i] = Index_Camera_Transforms [i];
				}
				if (AudioDialouges) {
					scriptDialogues.audioDialogues [i] = setaudioDialogues [i];
				}
				//----------------------------------------------------------
				scriptDialogues.TotalDoalogues = setTotalDialogues;
				scriptDialogues.ShowMessage (IndexDialougeToShow);

			}

			scriptDialogues.OnDialougeCompletetext = TextDialoGComplete;
			if (isFirst) {
				scriptDialogues.isFirstDialog = true;
			}

			//game objects setting
			enable_disable_GameOBJs();

			// Because the object is deactivated here, a later SetActive(true) runs OnEnable and
			// repeats the copy.
			gameObject.SetActive (false);
		}
			
		void enable_disable_GameOBJs()
		{
			enableGameobjectOnStart ();
			disableGameobjectOnStart ();
			enableGameobjectOnClose ();
			disableGameobjectOnClose ();
		}

		void enableGameobjectOnStart()
		{
			if(Enable_GameOBJs_OnStart)
			{
				for (int i = 0; i < GameOBJ_EnableOnStart.Length; i++) {
					GameOBJ_EnableOnStart[i].SetActive(true);
				}
			}
		}

		void disableGameobjectOnStart()
		{
			if(Disable_GameOBJs_OnStart)
			{
				for (int i = 0; i < GameOBJ_DisableOnStart.Length; i++) {
					GameOBJ_DisableOnStart[i].SetActive(false);
				}
			}
		}


		void enableGameobjectOnClose()
		{
			if(Enable_GameOBJs_OnClose){
				// The manager gets a new array sized to this list, so no entries from an earlier,
				// longer set are kept.
				scriptDialogues.GameOBJ_EnableOnClose = new GameObject[GameOBJ_EnableOnClose.Length];
				scriptDialogues.Enable_GameOBJs_OnClose = Enable_GameOBJs_OnClose;
				for(int i =0 ; i<GameOBJ_EnableOnClose.Length; i++)
				{
					scriptDialogues.GameOBJ_EnableOnClose[i] = GameOBJ_EnableOnClose[i];
				}
			}
		}

		void disableGameobjectOnClose()
		{
			if(Disable_GameOBJs_OnClose){
				scriptDialogues.GameOBJ_DisableOnClose = new GameObject[GameOBJ_DisableOnClose.Length];
				scriptDialogues.Disable_GameOBJs_OnClose = Disable_GameOBJs_OnClose;
				for(int i =0 ; i<GameOBJ_DisableOnClose.Length; i++)
				{
					scriptDialogues.GameOBJ_DisableOnClose[i] = GameOBJ_DisableOnClose[i];
				}
			}
		}

		// Update is called once per frame
		void Update () {
		
		}

	}

}

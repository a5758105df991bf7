using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
	/// <summary>
	/// Shows one conversation that a SetDialogues handed over: a line of text with its sprite,
	/// clip and, with MoveCamera, a camera point. Its button moves to the next line; after the
	/// last line it shows the completion text and switches the objects of the close lists.
	/// </summary>
	public class DialogueManager : MonoBehaviour {

		public Text DialogueText;
		public Image DialogueImage;
		public AudioSource DialogueAudio;
		public Transform CameraToMove;

		public string[] Dialogues;
		public AudioClip[] audioDialogues;
		public Sprite[] Sprites;
		public int[] Spriteindex;

		public bool MoveCamera;
		public Transform[] Camera_Transforms;
		public int[] Index_Camera_Transforms;

		public int TotalDoalogues;
		public int CurrentDialogue;
		public string OnDialougeCompletetext;
		public bool isFirstDialog;

		public bool Enable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_EnableOnClose;

		public bool Disable_GameOBJs_OnClose;
		public GameObject[] GameOBJ_DisableOnClose;

		public void ShowMessage(int index)
		{
			CurrentDialogue = index;
			DialogueText.text = Dialogues[index];
			DialogueImage.sprite = Sprites[Spriteindex[index]];

			if (audioDialogues[index] != null)
			{
				DialogueAudio.clip = audioDialogues[index];
				DialogueAudio.Play();
			}

			if (MoveCamera)
			{
				Transform point = Camera_Transforms[Index_Camera_Transforms[index]];
				CameraToMove.position = point.position;
				CameraToMove.rotation = point.rotation;
			}
		}

		/// <summary>
		/// Button handler: the next line, or the close after the last one.
		/// </summary>
		public void NextDialogue()
		{
			if (CurrentDialogue + 1 < TotalDoalogues)
			{
				ShowMessage(CurrentDialogue + 1);
			}
			else
			{
				CloseDialogue();
			}
		}

		void CloseDialogue()
		{
			DialogueText.text = OnDialougeCompletetext;

			if (Enable_GameOBJs_OnClose)
			{
				for (int i = 0; i < GameOBJ_EnableOnClose.Length; i++) {
					GameOBJ_EnableOnClose[i].SetActive(true);
				}
			}
			if (Disable_GameOBJs_OnClose)
			{
				for (int i = 0; i < GameOBJ_DisableOnClose.Length; i++) {
					GameOBJ_DisableOnClose[i].SetActive(false);
				}
			}
		}
	}
}

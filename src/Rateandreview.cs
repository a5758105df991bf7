/*
 * Shows a native rate-this-app dialog and logs the player's choice when it closes. RateApp builds
 * the dialog with the configured Apple and Android store identifiers, subscribes OnRatePopUpClose
 * to its result and starts it. The remaining handlers dismiss a native dialog, hide a preloader,
 * or log yes and no results.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rateandreview : MonoBehaviour {


	public string appleId = String.Empty;
	public string androidAppUrl = "market://details?id=com.JALNOREL.LostInDark";


	public void RateApp() {
		Debug.Log ("clicked");
		MobileNativeRateUs diallog = new MobileNativeRateUs ("Like this game?", "Please rate to support future updates!");
		diallog.SetAppleId (appleId);
		diallog.SetAndroidAppUrl (androidAppUrl);
		diallog.OnComplete += OnRatePopUpClose;
		diallog.Start ();
	}
		
	void Dismiss() {
		Debug.Log ("DIALOG DISMISS");
		MNAndroidNative.dismissDialog();
	}
		
	void OnPreloaderTimeOut() {
		MNP.HidePreloader();
	}
		
	/// <summary>
	/// RATED, REMIND and DECLINED are only logged; any other result matches no case and does
	/// nothing.
	/// </summary>
	void OnRatePopUpClose(MNDialogResult result) {
		//dialog result callback  
		switch(result) {
		case MNDialogResult.RATED:
			Debug.Log ("Rate the Game 5 Stars If You Like ");
			break;
		case MNDialogResult.REMIND:
			Debug.Log ("Ok We will remind you Later");
			break;
		case MNDialogResult.DECLINED:
			Debug.Log ("No Problem");
			break;
		}
	}
		
	void OnDialogClose(MNDialogResult result) {
		//dialog result callback  

		switch(result) {
		case MNDialogResult.YES:
			Debug.Log ("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log ("No button pressed");
			break;
		}
	}
		
	void OnMessageClose() {
	}
}

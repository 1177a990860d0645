/*
 * Rate shows a thank-you dialog, counts the rating, sets CLICK_RATE to YES and calls
 * GameSave.navigateURL.
 */
using UnityEngine;

public class RateController : MonoBehaviour {
	public void Rate(){
		DialogController.ins.showDialogThankyouRate ();
		GameSave.addNumDoneRate (1);
		GameSave.WritePlayerPrefebsString ("CLICK_RATE", "YES");
		GameSave.navigateURL ();
	}

	public void notRate(){

	}
}

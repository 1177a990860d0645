/*
 * Runs the backup and restore dialogs. Both require GameSave.isLoginFacebook, which loginFB sets
 * once sign-in reports a user id. Restore also needs IS_BACKUP_SUCCESS to read "OK". The confirm
 * methods hand off to DataHelper. backupSuccess and restoreSuccess close the dialog, bring back
 * its content view and show the result text.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using SignIn;

public class DataController : MonoBehaviour
{
	public GameObject dialogRestore;
	public GameObject dialogBackup;
	public GameObject requestTimeOutDialog;

	public Text txtBackup, txtRestore;

	public GameObject childBackUp, loadingBackup;
	public GameObject childRestore, loadingRestore;

	public GameObject dialogSuccess;
	public Text txtSuccessDialog;

	public GameObject btnRestore;

	public  DataHelper dataHelper;

	void OnEnable ()
	{
	}

	public void restoreSuccess (bool isOk)
	{
		// Shows the content view again and hides the loader, so a later opening shows the form
		// rather than the spinner.
		childRestore.SetActive (true);
		loadingRestore.SetActive (false);
		dialogRestore.SetActive (false);

		dialogSuccess.SetActive (true);

		if (isOk) {
			txtSuccessDialog.text = "Restore data success !";
		} else {
			txtSuccessDialog.text = "Restore data failed";
		}
	}

	public void showRestore ()
	{
		if (GameSave.isLoginFacebook) {

			// Any value other than "OK", including an empty one, sends the player to back up
			// first.
			string val = GameSave.ReadPlayerPrefebsString ("IS_BACKUP_SUCCESS");

			if (val.Equals ("OK")) {
				childRestore.SetActive (true);
				loadingRestore.SetActive (false);
				dialogRestore.SetActive (true);
			} else {
				DialogController.ins.showDialogBackupFirst ();
			}
		} else {
			DialogController.ins.showDialogMustLoginFBRestore ();
		}
	}

	public void showBackup ()
	{
		if (GameSave.isLoginFacebook) {
				childBackUp.SetActive (true);
				loadingBackup.SetActive (false);
				dialogBackup.SetActive (true);
		} else {
			DialogController.ins.showDialogMustLoginFB ();
		}
	}

	public void backupSuccess (bool isOK)
	{
		childBackUp.SetActive (true);
		loadingBackup.SetActive (false);
		dialogBackup.SetActive (false);

		dialogSuccess.SetActive (true);

		if (isOK) {
			txtSuccessDialog.text = "Backup data success !";
			btnRestore.SetActive (true);
		} else {
			txtSuccessDialog.text = "Backup data failed !";
		}
	}

	public void requesTimeOut ()
	{
		requestTimeOutDialog.SetActive (false);
	}

	public void confirmBackup ()
	{
		dataHelper.backUp ();
	}

	public void confirmRestore ()
	{
		dataHelper.restore ();
	}

	/// <summary>
	/// Signs in; the user id is the one backups are kept under.
	/// </summary>
	public void loginFB ()
	{
		// Both values are set only inside the callback, so they keep their old values until
		// sign-in reports back.
		SignInService.LogIn (delegate (string userId) {
			GameSave.facebookID = userId;
			GameSave.isLoginFacebook = true;
		});
	}
}

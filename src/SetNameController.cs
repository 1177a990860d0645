/*
 * Saves the typed player name and closes the parent panel, or shows the error object when the
 * field is empty; calcelSetName stores a fixed default name.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetNameController : MonoBehaviour
{
	public InputField ipfName;
	public GameObject objError;



	public void setName(){
		string name_ = ipfName.text;
		if (name_ == null || name_.Equals (string.Empty)) {
			objError.SetActive (true);
		} else {
			UIController.ins.doneTutSetName ();
			transform.parent.gameObject.SetActive (false);
			GameSave.WritePlayerPrefebsString ("NAMEPLAYER", name_);
			DialogController.ins.showDialogSetNameSuccess ();
		}
	}

	public void calcelSetName(){
		GameSave.WritePlayerPrefebsString ("NAMEPLAYER", "KOKU");
	}
}

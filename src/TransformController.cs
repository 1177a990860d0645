/*
 * Runs the hero upgrade screen: five boxes show stages around the current one, getInfoHero fills
 * stats and bars for a chosen stage, and confirmUnlock lets the player buy only up to the next
 * stage. OnEnable resets the hero type to the default through selectTypeHero(), which recomputes
 * box levels, then shows the current stage in the centre box. After a 0.2 s delay the purchase
 * checks gold, saves the stage for the hero type and marks the matching box unlocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class TransformController : MonoBehaviour {
	public Text txtGold ;
	public Text txtHp ;
	public Text txtKi ;
	public Text txtPower ;
	public Text txtLevel;
	public Text txtPrice;
	public Text textUnlockSuccess;
	public Text txtPleaseDialog;
	public Text txtRequiredLevel;
	public Text txtRequiredGold;

	public Image imgHP ;
	public Image imgKI ;
	public Image imgPower ;
	public Image imgLevel ;
	public string nameHero;
	public int id;
	public int currentSSJ;
	public GameObject unlockSuccessDialog;
	public GameObject notEnoughtGoldDialog;
	public GameObject pleaseDialog;
	public GameObject btnUnlock;
	public GameObject btnActived;
	public GameObject objChild;
	public Image imgHero;
	Player player ;
	public List<GameObject> listSelected;
	public ListBox[] listBoxes;
	public List<Text> listNameText;
	public GameObject objBox;
	public Image imgSongoku;
	public Image imgVetage;
	public Animator selectHeroAnim;

	void OnEnable(){

		selectTypeHero ();

		currentSSJ = GameSave.getCurrentSSJ ();
		// Stage 0 leaves the stats unfilled; box index 2 is the centre box.
		if (currentSSJ >= 1) {
			getInfoHero (currentSSJ, 2);
		}

		// Any returnPlay value other than 1 marks the hero, name and upgrade steps done.
		if (GameSave.returnPlay () == 1) {
		} else {
			GameSave.doneStepHero = true;
			GameSave.doneStepSetName = true;
			GameSave.doneStepUPgrade = true;
		}
		getNameCharacter ();
	}

	void Start(){
		loadLevelSSJAuto (listBoxes);
	}

	/// <summary>
	/// Needs at least five boxes with the current stage at index 2; lower boxes wrap below zero, so
	/// stage 0 gives 19, 20, 0, 1, 2 and stage 1 gives 19, 0, 1, 2, 3, while upper boxes are not
	/// capped.
	/// </summary>
	void loadLevelSSJAuto(ListBox[] list){
		int currentLevel = GameSave.getCurrentSSJ ();
		list [2].levelGoku = currentLevel;
		list[3].levelGoku = currentLevel + 1;
		list[4].levelGoku = currentLevel + 2;

		list[1].levelGoku = currentLevel - 1 ;
		list[1].levelGoku = list[1].levelGoku < 0 ? 20 : list[1].levelGoku;

		list[0].levelGoku = list[1].levelGoku - 1 ;
		list[0].levelGoku = list[0].levelGoku < 0 ? 19 : list[0].levelGoku;


	}

	public void loadLevelWithType(){
		loadLevelSSJAuto (listBoxes);
		for (int i = 0; i < listBoxes.Length; i++) {
			listBoxes [i].initAuto ();
		}

	}

	public void selectTypeHero(string val){
		// The type is saved before loadLevelWithType and getImgHero, which read it back; any value
		// other than the one tested picks the other image.
		GameSave.WritePlayerPrefebsString ("TYPEHERO", val);
		loadLevelWithType ();
		if (val.Equals ("SONGOKU")) {
			imgHero = imgSongoku;
			selectHeroAnim.Play ("songokuSelect");
		} else {
			imgHero = imgVetage;
			selectHeroAnim.Play ("vetegaSelect");
		}
		imgHero.sprite = GameSave.getImgHero ();
		for (int i = 0; i < listNameText.Count; i++) {
			listNameText [i].text = GameSave.getNameCharacter();
		}
	}

	public void selectTypeHero(){
		GameSave.WritePlayerPrefebsString ("TYPEHERO", "SONGOKU");
		loadLevelWithType ();
		imgHero = imgSongoku;
		selectHeroAnim.Play ("normal");
		imgHero.sprite = GameSave.getImgHero ();
		for (int i = 0; i < listNameText.Count; i++) {
			listNameText [i].text = GameSave.getNameCharacter();
		}
	}

	public void getSelected(int _id){
		for (int i = 0; i < listSelected.Count; i++) {
			listSelected [i].SetActive (i.Equals (_id));
		}
	}

	public void getNameCharacter(){
		string s  = GameSave.getNameCharacter ();
		for (int i = 0; i < listNameText.Count; i++) {
			listNameText [i].text = s;
		}
	}


	public void getInfoHero(int _id,int _idBox){
		for (int i = 0; i < listBoxes.Length; i++) {
			if (i.Equals (_idBox)) {
				listBoxes [i].onSelected ();
				listBoxes [i].enable ();
			}  else {
				listBoxes [i].offSelected ();
				listBoxes [i].disable ();
			}
		}

		id = _id;
		nameHero = "SSJ" + id + GameSave.getVal ();
		currentSSJ = GameSave.getCurrentSSJ ();
		// Unlock shows for stages above the current one, Actived for the current one and below.
		btnUnlock.SetActive (id > currentSSJ);
		btnActived.SetActive (id <= currentSSJ);
		player = GameSave.getPlayerWithName (nameHero);
		// Bars are fractions of the stage 20 stats: hp 500 against 2000 fills 0.25, and stage 5
		// fills the level bar to 5 / 20 = 0.25.
		Player MAX = GameSave.getPlayerWithName ("SSJ20" + GameSave.getVal ());
		txtHp.text = "" + player.hp;
		imgHP.fillAmount = (float)player.hp / MAX.hp;
		txtKi.text = "" + player.mana;
		imgKI.fillAmount = (float)player.mana / MAX.mana;
		txtPower.text = player.power.ToString ("#,##0");
		imgPower.fillAmount = (float)player.power / MAX.power;
		txtLevel.text = "" + id;
		imgLevel.fillAmount = (float)id /20;
		if (id == 1) {
			txtPrice.text = "FREE";
		} else {
			txtPrice.text = player.price.ToString ("#,##0");
		}

		string path = "SSJ_" + GameSave.getTypeHero();
		Sprite chooseSprite = Resources.Load<Sprite>(path + "/SSJ"+ id);
		imgHero.sprite = chooseSprite;
		// The box is hidden and brought back 0.15 s later by resetBox.
		objBox.SetActive (false);
		Invoke ("resetBox",0.15f);
	}

	void resetBox(){
		objBox.SetActive (true);
	}

	public void unlockHero(){
		txtRequiredGold.text = player.price.ToString ("#,##0"); 
	}

	public void confirmUnlock(){
		objChild.SetActive (false);
		// Anything at most one stage above current passes, including owned stages; current 3 with
		// id 5 fails and asks for stage 4 first.
		if (id - currentSSJ < 2) {
			StartCoroutine (delayConfirmUnlock ());
			DialogController.ins.runAdudioAlert (DialogController.ins._clipAlert);
		} else {
			DialogController.ins.runAdudioAlert (DialogController.ins._clipFailed);
			StartCoroutine (delayCheckLevel ());
		}
	}

	IEnumerator delayCheckLevel(){
		yield return new WaitForSeconds (0.2f);
		pleaseDialog.SetActive (true);
		txtPleaseDialog.text = "Please unlock " + GameSave.getNameCharacter () +" Level "+ (id - 1) + " first !";
	}

	IEnumerator delayConfirmUnlock(){
		yield return new WaitForSeconds (0.2f);
		int gold = GameSave.getGold ();
		Player pl = GameSave.getPlayer ();
		int price = pl.price;

		// Gold equal to the price is enough: 1000 against 1000 leaves 0.
		if (gold >= price) {
			GameSave.addGold (-price);
			Top.ins.UpdateGold (GameSave.getGold ());
			DialogController.ins.runAdudioAlert (DialogController.ins._clipSuccess);
			unlockSuccessDialog.SetActive (true);
			textUnlockSuccess.text = "Unlock " + GameSave.getNameCharacter () + " Level " + id + " success";

			string type = GameSave.getTypeHero ();
			if (type.Equals (DEFINE.SONGOKU)) {
				GameSave.WritePlayerPrefebsInt ("NUMBER_SSJ_SONGOKU", id);
			} else if (type.Equals (DEFINE.VEGETA)) {
				GameSave.WritePlayerPrefebsInt ("NUMBER_SSJ_VEGETA", id);
			}

			btnUnlock.SetActive (false);
			btnActived.SetActive (true);
			// The collection key is per stage only, shared by both hero types; the loop marks just
			// the first box with this stage.
			string _KEY = "COLLECT_SSJ" + id;
			GameSave.WritePlayerPrefebsInt (_KEY, 1);
			for (int i = 0; i < listBoxes.Length; i++) {
				if (listBoxes [i].levelGoku == id) {
					listBoxes [i].unlockSuccess ();
					break;
				}
			}
		}  else {
			DialogController.ins.runAdudioAlert (DialogController.ins._clipFailed);
			notEnoughtGoldDialog.SetActive (true);
		}
	}

	public void saveTut(){
		string _KEY = "COLLECT_SSJ" + 1;
		GameSave.WritePlayerPrefebsInt (_KEY, 1);
	}

	public void closePopUp(GameObject obj){
		obj.GetComponent<Animator> ().Play ("close");
		// The Animator must be on obj; the parent of obj is deactivated 0.2 s after the close
		// animation starts.
		StartCoroutine (delayDisable (0.2f, obj.transform.parent.gameObject));
	}
	IEnumerator delayDisable(float times,GameObject obj){
		yield return new WaitForSeconds (times);
		obj.SetActive (false);
	}

	public void closePopUp_2(GameObject obj){
		obj.GetComponent<Animator> ().Play ("close");
		StartCoroutine (delayDisable_2 (0.2f, obj.transform.parent.gameObject));
	}
	IEnumerator delayDisable_2(float times,GameObject obj){
		yield return new WaitForSeconds (times);
		obj.SetActive (false);
		// Restores objChild, which confirmUnlock hid.
		objChild.SetActive (true);
	}

}

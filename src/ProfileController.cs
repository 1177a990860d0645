/*
 * Fills the profile panel on enable from GameSave and saved counters: the hero sprite for the
 * current stage and type, the stats of GameSave.getPlayer(), and the normal-mode level or LEVEL
 * MAX.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileController : MonoBehaviour {
	public Text txtSSJ;
	public Text txtHP;
	public Text txtKi;
	public Text txtGold;

	public Text txtWin;
	public Text txtLose;
	public Text txtArchie;
	public Text txtKill;
	public Text txtExp;
	public Text txtDamage;
	public Text txtLevelPlay;
	private string  namePath = "SSJ/";
	public Image imgHero;
	void OnEnable(){
		int currentSSJ = 0;
		if (GameSave.getCurrentSSJ () == 0) {
			currentSSJ = 1;
		} else {
			currentSSJ = GameSave.getCurrentSSJ ();
		}
		string path = "SSJ_" + GameSave.getTypeHero();
		Sprite chooseSprite = Resources.Load<Sprite>(path + "/SSJ"+ currentSSJ);
		imgHero.sprite = chooseSprite;
		Player pl = GameSave.getPlayer ();
		// Shows the raw stage value, so 0 appears here even though the sprite above uses stage 1.
		txtSSJ.text = GameSave.getCurrentSSJ () + "";
		txtGold.text = GameSave.getGold () + "";

		txtWin.text = GameSave.ReadPlayerPrefebsInt ("WIN") + "";
		txtLose.text = GameSave.ReadPlayerPrefebsInt ("LOSE") + "";
		txtArchie.text = GameSave.ReadPlayerPrefebsInt ("ARCHIVEMENT") + "";
		txtKill.text = GameSave.ReadPlayerPrefebsInt ("KILL") + "";
		txtExp.text = GameSave.getLevelPlayNormal () + "";
		txtHP.text = pl.hp + "";
		txtKi.text = pl.mana + "";
		// Damage shown is damage times level over three, rounded: 10 and 6 give 20.
		txtDamage.text = Mathf.RoundToInt ((pl.damage * pl.level) / 3) + "";
		if (!GameSave.isMaxLevel ()) {
			txtLevelPlay.text = "" + GameSave.getLevelPlayNormal ();

		} else {
			txtLevelPlay.text = "LEVEL MAX";
		}
	}
}

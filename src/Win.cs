/*
 * Runs the end-of-game steps for a won round each time the victory panel is enabled. It hides the
 * top bar, shows the hero, runs GameSave's counters and checks, and credits a fixed 200 bonus
 * gold. The x2 button appears only when a video is ready.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Win : MonoBehaviour {

	public Text txtEarnCoin;
	public Text txtBonusCoin;
	public Text txtTotalGold;
	public GameObject btnX2;
	private int goldx2;
    public GameObject effect;
	public GameObject awds;

	public Text txtNameHero;
	public Image imgHero;
	public GameObject top;

	void OnEnable () {
		top.SetActive (false);
		imgHero.sprite = GameSave.getImgHero ();
		GameSave.checkTutorialSSJFirstly ();
		GameSave.addNewGame (1);
		GameSave.checkShowNewGame ();
		GameSave.addWin (1);
		GameSave.checkRate ();
		GameSave.checkWaitDialog ();
		GameSave.checkShowWaitDialog ();
		GameSave.WritePlayerPrefebsString ("RESULT_ENDGAME", "HOME");
		txtEarnCoin.text = GameSave.totalGoldEarn.ToString ();
		// The 200 shown here is credited on the next line, before txtTotalGold reads the new
		// total.
		txtBonusCoin.text = "200";
		GameSave.addGold (200);

		txtTotalGold.text = GameSave.getGold ().ToString ();
		// Doubles earned plus bonus, e.g. 150 earned gives (150 + 200) * 2 = 700; save hands this
		// to GameSave.goldX2.
		goldx2 = (GameSave.totalGoldEarn + 200) * 2;
		btnX2.SetActive (GameSave.isReadyVideo ());

		txtNameHero.text = GameSave.getNameCharacter (); 
		GameSave.checkGoldEndGame (GameSave.totalGoldEarn);
	}

	public void save () {
		GameSave.goldX2 = goldx2;
    }

    public void checkReady()
    {
        // This only hides the button; only OnEnable shows it again.
        if (!GameSave.isReadyVideo())
        {
            btnX2.SetActive(false);
        }
    }

    public void play()
    {
    }
}

/*
 * Handles the lose screen: it counts losses, runs save-driven checks, grants a fixed 100-gold
 * bonus and prepares a doubled reward for a video button. The doubled amount reaches GameSave only
 * when save is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Lose : MonoBehaviour
{
    public Text txtEarnCoin;
    public Text txtTotalGold;
    public Text txtBonusGold;

    public GameObject btnX2;

    private int x2gold = 0;

    public GameObject effect;
    public GameObject awds;
    public Text txtNameHero;
    public Image imgHero;
    public GameObject top;

    void OnEnable()
    {
        this.top.SetActive(false);
        // The counter rises on every lose screen, so the buy-down-level dialog appears on the 7th,
        // 14th, 21st and later losses.
        GameSave.WritePlayerPrefebsInt("NUM_BUY_DOWN_LEVEL",GameSave.ReadPlayerPrefebsInt("NUM_BUY_DOWN_LEVEL") + 1);
        int num = GameSave.ReadPlayerPrefebsInt("NUM_BUY_DOWN_LEVEL");
        if(num % 7 == 0){
            DialogController.ins.showDialogBuyDownLevel();
        }

        this.imgHero.sprite = GameSave.getImgHero();


        GameSave.notCallCheckWaitDialog = false;
        
        GameSave.checkTutorialSSJFirstly();
        GameSave.addNewGame(1);
        GameSave.addLose(1);

        GameSave.checkShowNewGame();
        GameSave.checkRate();
        GameSave.checkWaitDialog();
        GameSave.checkShowWaitDialog();

        this.controlShowTutorial();

        // Overwrites the result that LOSE_GAME saved.
        GameSave.WritePlayerPrefebsString("RESULT_ENDGAME", "HOME");

        this.txtEarnCoin.text = GameSave.totalGoldEarn.ToString();

        // The 100 bonus is added to stored gold right away, before the total is shown.
        this.txtBonusGold.text = "100";
        GameSave.addGold(100);
        // For example, 250 gold earned gives (250 + 100) * 2 = 700 for the doubled option.
        this.x2gold = (GameSave.totalGoldEarn + 100) * 2;

        this.txtTotalGold.text = GameSave.getGold().ToString();
        // The double button shows only when a video is already loaded; checkReady can hide it
        // later.
        this.btnX2.SetActive(GameSave.isReadyVideo());

        this.txtNameHero.text = GameSave.getNameCharacter();

        GameSave.checkGoldEndGame(GameSave.totalGoldEarn);
    }

    /// <summary>
    /// The first upgrade tutorial flag is set on the first loss. The second is set only when gold
    /// covers the next SSJ form's price and the first flag is already "YES".
    /// </summary>
    private void controlShowTutorial()
    {
        string val = GameSave.ReadPlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_1");
        if (val == null || val == string.Empty)
        {
            GameSave.WritePlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_1", "YES");
        }

        string val2 = GameSave.ReadPlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_2");
        int lv = GameSave.getCurrentSSJ();
        // Looks up the next SSJ tier (form 20 is the last), so the upgrade tutorial is armed only
        // when gold covers its price.
        Player _player = GameSave.getPlayerWithName("SSJ" + Mathf.Min(lv + 1, 20) + GameSave.getVal());
        int requirement = _player.price;
        if (val2 == null || val2 == string.Empty)
        {
            if (val.Equals("YES") && GameSave.getGold() >= requirement)
            {
                GameSave.WritePlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_2", "YES");
            }
        }
    }

    public void save()
    {
        GameSave.goldX2 = this.x2gold;
    }

    public void checkReady()
    {
        if (GameSave.isReadyVideo() == false)
        {
            this.btnX2.SetActive(false);
        }
    }

    public void play()
    {
    }
}

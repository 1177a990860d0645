/*
 * Runs the in-battle HUD. It plays the countdown and round banners that set
 * GameController.isStartGame, and it sends skill buttons to the hero (PlayerNPC) only while that
 * flag is set. It also tweens the HP and mana bars and sells consumables from stock, for gold or
 * for a rewarded video. OnEnable resets per-battle state and starts delayStartGame; between
 * rounds, loadEnemyRound or loadEnemyRoundFinal shows a banner, and closeRound lets enemies attack
 * again. Several paths set Time.timeScale to 0 and rely on a later button handler such as
 * returnPlay, playGame, setTimeScale1 or getReward to set it back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUIINGAME : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts can reach the HUD without a reference; if several
    /// instances wake, the last one is kept.
    /// </summary>
    public static GUIINGAME ins;
    public Image img_hp_player;
    public Image img_mana_player;
    public Image img_hp_enemy;
    public Image img_mana_enemy;
    public GameObject winPopup;
    public GameObject losePopup;
    public PlayerNPC hero;
    public Text txtSSJ;
    public Text txtSSJ2;
    public Text txtGold;
    public Animator animGoldUse;
    public Animator animGoldArmor;
    public Animator animEatBall;
    public Animator animGold;
    public Animator animNotReady;

    public GameObject numPeaceGreen;
    public GameObject numArmor;


    public Text txtNumPeaceGreen;
    public Text txtLevel;
    public Text txtNumArmor;

    public Image imgMaskDragon;
    public Image imgMaskKaioKen;
    public Image imgMaskWatchVideo;
    public Image imgMaskWatchVideoPeace;
    public GameObject ballController;
    public GameObject enemy;


    public PlayerNPC player;

    /// <summary>
    /// Counter display driven by update_gold, which sets its target score and starts it.
    /// </summary>
    [SerializeField] runScore runGold;

    public GameObject mask_SSJ;
    public Text txtRound;
    public GameObject txtFirstGame;

    /// <summary>
    /// Indexed with GameSave.numRound - 1, so round 1 uses element 0 and each numbered round that
    /// is shown needs its own entry.
    /// </summary>
    public List<GameObject> listRound;
    public GameObject objRoundFinal;

    /// <summary>
    /// Turned on in OnEnable and off again in WIN_GAME and LOSE_GAME, so controls hidden at the end
    /// of one battle come back in the next.
    /// </summary>
    public List<GameObject> listObjDisable;

    public GameObject objLoading;
    public GameObject objFinalRound;
    public bool isArmor = false;

    //===============
    [Header("===Music===")]
    public AudioSource _source;
    /// <summary>
    /// Played through runAudio, which does nothing while sound is off.
    /// </summary>
    public AudioClip clip_round1, clip_round2, clip_round3, clip_round4, clip_final_round;
    public AudioClip clip_3, clip_2, clip_1, clip_ready, clip_fight;


    public string pathLoad = "AvatarEnemy/";
    /// <summary>
    /// The hero avatar path is this prefix + hero type + "/" + SSJ level; for a hero type T at
    /// level 3 the sprite is loaded from "AvatarPlay_T/3".
    /// </summary>
    public string pathLoadHEro = "AvatarPlay_";
    [Header("===Avatar===")]
    public Image avatarEnemy;
    public Image avatarHero;

    public Text txtNameEnemy;

    [Header("====================")]
    private float startHash = 0.0f;
    [Header("====================")]
    private float endHash = 0.0f;

    public Text txtCountEnemy;
    /// <summary>
    /// Raised by one in getInfoEnemy and shown as countEnemy/countTotalEnemy; resetFirstGame sets
    /// it back to 0.
    /// </summary>
    public int countEnemy;
    public int countTotalEnemy;

    [Header("===img===")]
    public List<Image> listImg;

    public Animator animSplash;

    /// <summary>
    /// Started by getReward after a video grants the matching item.
    /// </summary>
    public fillVideo fillVideosArmor;
    public fillVideo fillVideosPeace;

    public GameObject objSkill;

    [Header("=====================")]
    public Sprite imgAskPeaceGreen;
    [Header("=====================")]
    public Sprite imgAskArmor;
    public Image imgRewardVideo;
    public Image imgAskVideo;

    public GameObject objAskDialog;
    public GameObject objRewardDialog;
    public GameObject objNetworkReady;
    public GameObject objPauseGame;
    // val |== pea|== armor
    public string valType;

    public GameObject objNotReadyArmor;
    public GameObject objNotReadyPeace;

    [Header("=================")]
    public GameObject step_SSJ;

    [Header("=================")]
    public GameObject step_kaioken;

    [Header("=================")]
    public GameObject step_dragon;

    [Header("=================")]
    public GameObject maskTutorial;

    /// <summary>
    /// Read from PlayerPrefs in OnEnable; a tutorial step shows only while its value equals "NO"
    /// exactly, and doneTutorial changes it to "YES".
    /// </summary>
    public string valSSJ;
    public string valKaioken;
    public string valDragon;

    public SetPositionAnim setPosGold;

    public Text txtNameHero;

    public Text txtShowAnimPeace;
    public Text txtShowAnimArmor;

    private int numUseArmor = -1;
    private int numUsePeace = -1;

    //===============

    public Animator animMaskSSJ;

    public Animator animMap;

    /// <summary>
    /// Level shown during an SSJ recall: hero.numSSJ plus GameSave.numClickSSJRecal, capped at the
    /// saved current SSJ.
    /// </summary>
    public int totalLevel;

    [Header("======")]
    public GameObject objHanderSSJ;

    public GameObject UI_Enemy;

    private bool flag;

    //==============



    void Awake()
    {
        ins = this;
    }

    private void OnEnable()
    {
        // Both start at -1 so the first gold purchase in use_armor or use_peace_green costs 500;
        // each purchase, and no failed one, raises its count.
        this.numUseArmor = this.numUsePeace = -1;

        // Any value other than "NO", including an empty one, keeps the matching tutorial step
        // hidden.
        this.valSSJ = GameSave.ReadPlayerPrefebsString("DONE_TUT_SSJ");
        this.valKaioken = GameSave.ReadPlayerPrefebsString("DONE_TUT_KAIOKEN");
        this.valDragon = GameSave.ReadPlayerPrefebsString("DONE_TUT_DRAGON");

        this.resetFirstGame();

        // Written only when the key is absent, so later enables leave the stored value unchanged.
        if (!PlayerPrefs.HasKey("ISFIRST"))
        {
            PlayerPrefs.SetString("ISFIRST", "TRUE");
        }

        this.txtGold.text = GameSave.getGold().ToString();
        this.txtNumArmor.text = GameSave.getArmor().ToString();

        this.peaceController();
        this.armorController();



        // The coroutine's first step waits one second before it reads GameSave.numRound, so
        // setting numRound on the next line still happens before the read.
        StartCoroutine(this.delayStartGame());
        GameSave.numRound = 1;

        Debug.Log("Level: " + GameSave.levelSelect);
        this.txtLevel.text = "Lv " + GameSave.levelSelect;

        for (int i = 0; i < this.listObjDisable.Count; i++)
        {
            this.listObjDisable[i].SetActive(true);
        }


        // In this mode the enemy HUD and counter are hidden, and delayStartGame and closeRound
        // also make enemy1 attack.
        if (GameSave.gameMode == true)
        {
            this.UI_Enemy.SetActive(false);
            this.txtCountEnemy.gameObject.SetActive(false);
        }
        else
        {
            this.UI_Enemy.SetActive(true);
            this.txtCountEnemy.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Leaves the fake loading screen, then shows the skill bar and plays the splash animation.
    /// </summary>
    public void startGame()
    {
        UIController.ins.NavigateLoadingFake(false);
        this.objSkill.SetActive(true);

        this.animSplash.gameObject.SetActive(true);
        this.animSplash.Play("run");
    }

    private void controlAutoSSJ()
    {
        // Cleared when the countdown ends, which lets hanlder_Skill_SSJJ_Tut respond to taps from
        // then on.
        GameSave.autoSSJ = false;

        // The automatic SSJ recall chain starts only when this flag is true.
        if (this.flag == true)
        {
            this.halder_Skill_SSJJ_Auto();
        }
    }
    /// <summary>
    /// Puts the HUD back at SSJ level 0: sprite "0" for the avatar, the KaioKen and Dragon lock
    /// masks shown, and the SSJ mask shown only when the saved current SSJ is 0.
    /// </summary>
    private void resetFirstGame()
    {
        this.txtSSJ.text = "Lv 0";
        this.avatarHero.sprite = Resources.Load<Sprite>(pathLoadHEro + GameSave.getTypeHero() + "/" + "0");
        this.countEnemy = 0;

        this.mask_SSJ.SetActive(GameSave.getCurrentSSJ() == 0);

        this.txtSSJ2.gameObject.SetActive(false);

        this.imgMaskKaioKen.gameObject.SetActive(true);
        this.imgMaskDragon.gameObject.SetActive(true);

        this.imgMaskWatchVideo.gameObject.SetActive(false);


        // Opaque white removes any tint left on the images in listImg.
        Color32 color = new Color32(255, 255, 255, 255);

        for (int i = 0; i < this.listImg.Count; i++)
        {
            this.listImg[i].color = color;
        }
    }
    public void getInfoEnemy(string _nameEnemy)
    {
        // The avatar always comes from the first entry of listEnemy, whatever name is passed in.
        string valEnemy = GameController.instance.listEnemy[0];

        this.avatarEnemy.sprite = Resources.Load<Sprite>(pathLoad + valEnemy);
        this.txtNameEnemy.text = _nameEnemy;
        this.txtNameHero.text = GameSave.getNameCharacter();

        this.countEnemy += 1;
        // For example, the third call with countTotalEnemy = 5 shows "3/5".
        this.txtCountEnemy.text = this.countEnemy + "/" + this.countTotalEnemy;
    }
    /// <summary>
    /// Countdown timeline: after 1 s the intro text and "3"; after 2, 3 and 4 s the "2", "1" and
    /// fight clips; at 5.5 s the auto SSJ check. Attacks are enabled at that point when there is a
    /// single enemy, or 1.5 s later with the round 1 banner otherwise.
    /// </summary>
    IEnumerator delayStartGame()
    {
        yield return new WaitForSeconds(1.0f);
        this.txtFirstGame.SetActive(true);
        this.runAudio(this.clip_3);


        // 2
        yield return new WaitForSeconds(1.0f);
        this.runAudio(this.clip_2);

        // 1
        yield return new WaitForSeconds(1.0f);
        this.runAudio(this.clip_1);

        // fight
        yield return new WaitForSeconds(1.0f);

        this.runAudio(this.clip_fight);

        yield return new WaitForSeconds(1.5f);

        this.controlAutoSSJ();

        // A single-enemy battle skips the round banner and enables play at once.
        if (GameController.instance.listEnemy.Count == 1)
        {
            GameController.isStartGame = true;
            this.txtFirstGame.SetActive(false);
        }
        else
        {
            this.txtFirstGame.SetActive(false);

            // GameSave.numRound is 1 here, so the round 1 banner is element 0.
            this.listRound[GameSave.numRound - 1].SetActive(true);
            this.runAudio(this.clip_round1);
            yield return new WaitForSeconds(1.5f);
            GameController.isStartGame = true;
            this.listRound[GameSave.numRound - 1].SetActive(false);
        }

        this.objFinalRound.SetActive(false);
        // Enemies start attacking only after isStartGame is already true, so the player can answer
        // the first attack.
        GameController.instance.enemy.GetComponent<Enemy>().attackFirstGame();
        if (GameSave.gameMode == true)
        {
            GameController.instance.enemy1.GetComponent<Enemy>().attackFirstGame();
        }
        // Bonus calls begin only once the battle is live.
        BonusController.ins.runCall();




    }

    public IEnumerator runRound()
    {
        // A zero-second wait still defers the rest of the coroutine to a later frame.
        yield return new WaitForSeconds(0f);
        // Only rounds 2 to 4 have a clip; any other number shows the banner in silence.
        switch (GameSave.numRound)
        {
            case 2:
                this.runAudio(this.clip_round2);
                break;
            case 3:
                this.runAudio(this.clip_round3);
                break;
            case 4:
                this.runAudio(this.clip_round4);
                break;
        }
        this.listRound[GameSave.numRound - 1].SetActive(true);
        yield return new WaitForSeconds(2f);
        // closeRound is started before the banner is hidden; with a delay of 0 it resumes attacks
        // on a later frame.
        StartCoroutine(this.closeRound(0f));
        this.listRound[GameSave.numRound - 1].SetActive(false);
    }

    public IEnumerator runFinalRound()
    {
        yield return new WaitForSeconds(0f);

        // Same two-second banner flow as runRound, but it uses the single final-round object and
        // clip.
        this.objRoundFinal.SetActive(true);
        this.runAudio(this.clip_final_round);
        yield return new WaitForSeconds(2f);
        StartCoroutine(this.closeRound(0f));
        this.objRoundFinal.SetActive(false);
    }
    /// <summary>
    /// Ends the pause between rounds: enemies attack again, pauseGame is cleared and player input
    /// is accepted again through isStartGame.
    /// </summary>
    public IEnumerator closeRound(float times)
    {
        yield return new WaitForSeconds(times);
        GameController.instance.enemy.GetComponent<Enemy>().attackFirstGame();


        if (GameSave.gameMode == true)
        {
            GameController.instance.enemy1.GetComponent<Enemy>().attackFirstGame();
        }

        GameSave.pauseGame = false;
        GameController.isStartGame = true;
    }
    private void runAudio(AudioClip _clip)
    {
        if (GameSave.isSoundON == false)
        {
            return;
        }

        // Each call replaces the clip on one shared source, so a new clip cuts off the one still
        // playing.
        this._source.clip = _clip;
        this._source.Play();
    }

    private bool isAttackOK()
    {
        if (GameSave.pauseGame == true)
        {
            return false;
        }

        return true;
    }
    public void replayGame()
    {
        // LoadScene takes effect at the end of the frame, so the line after it still runs and
        // clears the pause flag before the new scene.
        SceneManager.LoadScene("menu");

        GameSave.pauseGame = false;
    }
    /// <summary>
    /// Sets the counter's target, then plays the gold animation and the flying-gold effect.
    /// </summary>
    public void update_gold(int _gold)
    {
        this.runGold.score = _gold;
        this.runGold.runShow();

        this.animGold.Play("run");


        this.setPosGold.runAnim();
    }
    public void updateCurrentSSJ(int num)
    {
        this.txtSSJ.text = "Lv" + num;
        this.txtSSJ2.gameObject.SetActive(num >= 1);

        this.txtSSJ2.text = num.ToString();

        // The thresholds match the skill handlers: KaioKen unlocks at 4 and Dragon at 6. For
        // example, num = 5 hides the KaioKen mask and keeps the Dragon mask.
        this.imgMaskKaioKen.gameObject.SetActive(!(num >= 4));
        this.imgMaskDragon.gameObject.SetActive(!(num >= 6));



        this.avatarHero.sprite = Resources.Load<Sprite>(pathLoadHEro + GameSave.getTypeHero() + "/" + num);

        // Must come after the ToString assignment above, which it overrides at the top level.
        if (num == 20)
        {
            this.txtSSJ2.text = "MAX";
        }


    }
    /// <summary>
    /// Updates only the level texts; the avatar and skill masks change only in updateCurrentSSJ.
    /// </summary>
    private void updateShowSSJ(int lvSSJ)
    {
        this.txtSSJ.text = "Lv " + lvSSJ;
        this.txtSSJ2.text = lvSSJ.ToString();
    }

    public void runAnimMaskSSJ()
    {
        this.animMaskSSJ.Play("run");
        // isPauMap stays true for 1.5 s until returnMapRun restores the background scale; Invoke
        // uses scaled time, so a pause stretches this.
        GameSave.isPauMap = true;
        this.animMap.enabled = true;
        this.animMap.Play("run");
        // Invoke looks the method up by name, so renaming returnMapRun stops the map from being
        // restored, with no compile error.
        Invoke("returnMapRun", 1.5f);
    }
    private void returnMapRun()
    {
        bgGameController.ins.returnScale();
        GameSave.isPauMap = false;

    }

    public void handler_Skill_Default()
    {
        if (GameController.isStartGame == true)
        {
            this.hero.attack_SkillDefault(1);
        }

    }





    /// <summary>
    /// Repeats itself through Invoke every 0.2 s, adding one level per step. For example, with
    /// hero.numSSJ = 0, numClickSSJRecal = 0 and current SSJ 3, and while GameSave.numSSJ stays
    /// below 3, it shows Lv 1, 2 and then 3 and stops.
    /// </summary>
    void halder_Skill_SSJJ_Auto()
    {
        if (GameSave.endGame == true)
        {
            return;
        }

        if (this.hero.isSSJ() == true)
        {
            if (GameSave.checkSSJRecall == false)
            {
                return;
            }



            // GameSave.isFlag lets attack_ssj fire once per recall; later steps only raise the
            // displayed level.
            if (GameSave.isFlag == false)
            {
                GameSave.isFlag = true;
                this.hero.attack_ssj();
            }
            if (GameSave.numSSJ < GameSave.getCurrentSSJ())
            {
                this.hero.runAudioSSJ();
                GameSave.numClickSSJRecal += 1;

                this.totalLevel = this.hero.numSSJ + GameSave.numClickSSJRecal;

                this.totalLevel = ((this.totalLevel < GameSave.getCurrentSSJ()) ? this.totalLevel : GameSave.getCurrentSSJ());
                this.updateShowSSJ(this.totalLevel);

                if (this.totalLevel < GameSave.getCurrentSSJ())
                {
                    // Called by name and in scaled time: renaming breaks the chain, and
                    // Time.timeScale = 0 holds it.
                    Invoke("halder_Skill_SSJJ_Auto", 0.2f);
                }
            }

        }
    }
    /// <summary>
    /// Manual counterpart of the auto recall: each tap adds one level, with no rescheduling, and
    /// only while the battle runs and has not ended.
    /// </summary>
    public void hanlder_Skill_SSJJ()
    {
        if (GameController.isStartGame == true && GameSave.endGame == false)
        {

            if (this.hero.isSSJ() == true)
            {
                if (GameSave.checkSSJRecall == false)
                {
                    return;
                }



                if (GameSave.isFlag == false)
                {
                    GameSave.isFlag = true;
                    this.hero.attack_ssj();
                }
                if (GameSave.numSSJ < GameSave.getCurrentSSJ())
                {
                    this.hero.runAudioSSJ();
                    GameSave.numClickSSJRecal += 1;

                    this.totalLevel = this.hero.numSSJ + GameSave.numClickSSJRecal;

                    this.totalLevel = ((this.totalLevel < GameSave.getCurrentSSJ()) ? this.totalLevel : GameSave.getCurrentSSJ());
                    this.updateShowSSJ(this.totalLevel);
                }
            }



        }

    }

    /// <summary>
    /// Works only while the SSJ tutorial is pending and the auto recall is off; each tap still
    /// counts toward numClickSSJRecal.
    /// </summary>
    public void hanlder_Skill_SSJJ_Tut()
    {
        if (GameController.isStartGame == true)
        {
            if (this.valSSJ.Equals("NO"))
            {
                if (GameSave.autoSSJ == false)
                {
                    GameSave.numClickSSJRecal += 1;

                    hero.attack_ssj_tutorial();


                }
            }

        }
    }

    public void hanlder_Skill_KaioKen()
    {
        if (GameController.isStartGame == true)
        {
            // Same threshold as the mask hidden in updateCurrentSSJ, so the button works exactly
            // when it looks unlocked.
            if (this.hero.numSSJ >= 4)
            {
                this.hero.attack_kaioken();
            }
        }
    }

    public void hanlder_Skill_Kamejoko()
    {
        if (GameController.isStartGame == true)
        {
            this.hero.attack_kamejoko();
        }
    }
    public void hanlder_Skill_Dragon()
    {
        if (GameController.isStartGame == true)
        {
            // Needs SSJ 6, matching the Dragon mask threshold.
            if (this.hero.numSSJ >= 6)
            {
                this.hero.attack_dragon();

            }
        }
    }


    IEnumerator delayPushBall(float times)
    {
        yield return new WaitForSeconds(times);
        this.ballController.SetActive(true);
        yield return new WaitForSeconds(11f);
        this.ballController.SetActive(false);
    }

    public void halder_Skill_NhieuChuong()
    {
        if (GameController.isStartGame == true)
        {
            this.hero.attack_skill_nhieu_chuong();
        }
    }

    public void callTutTapHeare()
    {
        if (this.valSSJ.Equals("NO"))
        {
            // The half-second Invoke uses scaled time; showStepSSJ then pauses the game until
            // returnPlay.
            Invoke("showStepSSJ", 0.5f);
        }
    }

    private void peaceController()
    {
        int num = GameSave.getPeaceGreen();

        // The count badge shows only when there is at least one in stock; at zero the button falls
        // back to the gold price.
        this.numPeaceGreen.SetActive((num >= 1));
        this.txtNumPeaceGreen.text = num.ToString();
    }

    private void armorController()
    {
        int num = GameSave.getArmor();
        this.numArmor.SetActive((num >= 1));
        this.txtNumArmor.text = num.ToString();
    }
    /// <summary>
    /// Tries three sources in order: stock, then gold at a price that rises each time, then a
    /// rewarded video. If no video is available, the game pauses and shows objNetworkReady.
    /// </summary>
    public void use_peace_green()
    {
        if (GameController.isStartGame == false)
        {
            return;
        }


        int num = GameSave.getPeaceGreen();


        if (num >= 1)
        {
            GameSave.addPeaceGreen(-1);
            this.hero.use_peace_green();
            this.peaceController();

        }
        else
        {
            this.numPeaceGreen.SetActive(false);

            // The price grows by 100 per gold purchase: the base amount, then base + 100, then
            // base + 200; the counter rises only after the gold check passes.
            int total = DEFINE.GOLD_USE_PEACE_GREEN + (this.numUsePeace + 1) * 100;
            if (GameSave.getGold() >= total)
            {
                this.numUsePeace += 1;
                GameSave.addGold(-total);
                this.txtGold.text = GameSave.getGold().ToString();
                this.txtShowAnimPeace.text = "- " + total;
                this.hero.use_peace_green();
                this.animGoldUse.Play("run");
            }
            else
            {
                // Records which item the video is for; rewardVideo later checks for this same
                // "PLAY_PEACE" value.
                GameSave.WritePlayerPrefebsString("WATCH_VIDEO", "PLAY_PEACE");
                if (GameSave.isWatchVideoOKPeace == true)
                {
                    this.controlDialog("pea");


                }
                else
                {
                    Time.timeScale = 0;
                    this.objNetworkReady.SetActive(true);
                }

            }
        }



        // Counted on every call that gets past the start check, whichever branch ran.
        GameSave.addUsePeaceGreen(+1);
    }

    /// <summary>
    /// Same flow as use_peace_green, with its own price counter; the use counter rises only when
    /// armor from stock is put on.
    /// </summary>
    public void use_armor()
    {
        if (GameController.isStartGame == false)
        {
            return;
        }

        int num = GameSave.getArmor();

        if (num >= 1)
        {
            GameSave.addArmor(-1);
            this.hero.useArmor();
            GameSave.addUseArmor(+1);
            this.armorController();

        }
        else
        {
            this.numArmor.SetActive(false);


            // After the first gold purchase, later ones cost 600, then 700, and so on; a refused
            // purchase leaves numUseArmor and so the price unchanged.
            int total = 500 + (this.numUseArmor + 1) * 100;
            if (GameSave.getGold() >= total)
            {
                this.numUseArmor += 1;
                GameSave.addGold(-total);
                this.txtGold.text = GameSave.getGold().ToString();
                this.hero.useArmor();
                this.txtShowAnimArmor.text = "- " + total;
                this.animGoldArmor.Play("run");
            }
            else
            {
                // Matches the "PLAY_ARMOR" value that rewardVideo checks.
                GameSave.WritePlayerPrefebsString("WATCH_VIDEO", "PLAY_ARMOR");
                if (GameSave.isWatchVideoOKArmor == true)
                {
                    this.controlDialog("armor");


                }
                else
                {
                    Time.timeScale = 0;
                    this.objNetworkReady.SetActive(true);
                }

            }
        }
    }

    /// <summary>
    /// Stores the item in valType for accpetWatchVideo and getReward to read later, and pauses the
    /// game behind the dialog.
    /// </summary>
    private void controlDialog(string val)
    {
        if (val.Equals("pea") == true)
        {
            this.imgAskVideo.sprite = this.imgAskPeaceGreen;
        }

        if (val.Equals("armor") == true)
        {
            this.imgAskVideo.sprite = this.imgAskArmor;
        }

        this.objAskDialog.SetActive(true);

        this.valType = val;
        Time.timeScale = 0;

    }
    public void update_mask_dragon(float percent)
    {

    }
    /// <summary>
    /// Tweens from the bar's current fill, so a call during a running tween starts from the partly
    /// filled value.
    /// </summary>
    public void update_hp_player(float percent)
    {
        runFill_hp_player(img_hp_player.fillAmount, percent);
    }
    public void update_mana_player(float percent)
    {
        runFill_mana_player(img_mana_player.fillAmount, percent);
    }
    public void update_hp_enemy(float percent)
    {
        runFill_hp_enemy(img_hp_enemy.fillAmount, percent);
    }
    public void update_mana_enemy(float percent)
    {
        runFill_mana_enemy(img_mana_enemy.fillAmount, percent);
    }

    /// <summary>
    /// Sets the fill at once, without a tween.
    /// </summary>
    void updateUI(Image img, float percent)
    {
        img.fillAmount = percent;
    }
    public void enemyStart()
    {
        updateUI(img_mana_enemy, 1f);
        updateUI(img_hp_enemy, 1f);
    }


    void delayCallBonus()
    {
        BonusController.ins.runCall();
    }

    /// <summary>
    /// True only when a video is loaded and the peace video option is allowed.
    /// </summary>
    public bool checkWatchVideoPeace()
    {
        if (GameSave.isReadyVideo() && GameSave.isWatchVideoOKPeace == true)
        {
            return true;
        }

        return false;
    }

    public bool checkWatchVideoArmor()
    {
        if (GameSave.isReadyVideo() && GameSave.isWatchVideoOKArmor == true)
        {
            return true;
        }

        return false;
    }

    public void watchVideo(string _key)
    {

        GameSave.watchVideoPlay(_key);
    }

    /// <summary>
    /// Unpauses so the video can play; if none is ready, it pauses again and shows objNetworkReady.
    /// A valType other than "pea" or "armor" does nothing.
    /// </summary>
    public void accpetWatchVideo()
    {

        if (this.valType.Equals("pea") == true)
        {
            Debug.Log("1");
            Time.timeScale = 1;

            if (GameSave.isReadyVideo() == true)
            {
                GameSave.watchVideoPlayNotKey();
            }
            else
            {
                Time.timeScale = 0;
                this.objNetworkReady.SetActive(true);
            }
        }

        if (this.valType.Equals("armor") == true)
        {
            Time.timeScale = 1;

            if (GameSave.isReadyVideo() == true)
            {
                GameSave.watchVideoPlayNotKey();
            }
            else
            {
                Time.timeScale = 0;
                this.objNetworkReady.SetActive(true);
            }
        }


    }

    public void setTimeScale1()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Expects the "PLAY_PEACE" or "PLAY_ARMOR" values written by the use_ methods; any other value
    /// shows the dialog with the previous sprite.
    /// </summary>
    public void rewardVideo(string val)
    {
        if (val.Equals("PLAY_PEACE") == true)
        {
            this.imgRewardVideo.sprite = this.imgAskPeaceGreen;
        }

        if (val.Equals("PLAY_ARMOR") == true)
        {
            this.imgRewardVideo.sprite = this.imgAskArmor;
        }
        this.objRewardDialog.SetActive(true);
        Time.timeScale = 0;

    }


    /// <summary>
    /// Adds one item of the kind named by valType and refreshes its badge after the add, so the new
    /// count shows. It then starts that button's video cooldown fill and unpauses.
    /// </summary>
    public void getReward()
    {
        if (this.valType.Equals("pea") == true)
        {
            GameSave.addPeaceGreen(+1);
            this.peaceController();
            this.imgMaskWatchVideoPeace.gameObject.SetActive(true);
            this.fillVideosPeace.run();
        }

        if (this.valType.Equals("armor") == true)
        {
            GameSave.addArmor(+1);
            this.armorController();
            this.imgMaskWatchVideo.gameObject.SetActive(true);
            this.fillVideosArmor.run();
        }

        Time.timeScale = 1;
    }

    /// <summary>
    /// Refills enemy HP and player HP and mana through the usual tweens before the result screen.
    /// </summary>
    void reset()
    {
        this.update_hp_enemy(1.0f);
        this.update_hp_player(1.0f);
        this.update_mana_player(1.0f);
    }
    public void WIN_GAME()
    {
        // Sets the result and pauses first, then destroys the battle content, hides the controls
        // and saves the result under "RESULT_ENDGAME".
        GameSave.resultGame = "WIN";
        GameSave.pauseGame = true;
        this.winPopup.SetActive(true);
        GameController.instance.destroy();

        for (int i = 0; i < this.listObjDisable.Count; i++)
        {
            this.listObjDisable[i].SetActive(false);
        }
        this.objSkill.SetActive(false);
        GameSave.WritePlayerPrefebsString("RESULT_ENDGAME", GameSave.resultGame);

        // The popup stays 1.5 s, then ads run and the popup closes; the win screen opens 0.5 s
        // later.
        StartCoroutine(this.delayWin(1.5f, this.winPopup));
        FireBaseAnalyticControl.ins.AnalyticLevelPassed(GameSave.levelSelect);
    }

    public void LOSE_GAME()
    {
        // Same order as WIN_GAME, except the battle content is destroyed before the lose popup
        // appears.
        GameSave.resultGame = "LOSE";
        GameSave.pauseGame = true;
        GameController.instance.destroy();
        this.losePopup.SetActive(true);


        for (int i = 0; i < this.listObjDisable.Count; i++)
        {
            this.listObjDisable[i].SetActive(false);
        }
        this.objSkill.SetActive(false);


        GameSave.WritePlayerPrefebsString("RESULT_ENDGAME", GameSave.resultGame);

        StartCoroutine(this.delayLose(1.5f, this.losePopup));
        FireBaseAnalyticControl.ins.AnalyticLevelFailed(GameSave.levelSelect);
    }
    /// <summary>
    /// Uses scaled-time waits, so the result screen waits while Time.timeScale is 0.
    /// </summary>
    private IEnumerator delayWin(float times, GameObject objDis)
    {

        yield return new WaitForSeconds(times);

        GameSave.watchAds();
        this.reset();
        objDis.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        UIController.ins.openWin();
    }

    private IEnumerator delayLose(float times, GameObject objDis)
    {

        yield return new WaitForSeconds(times);
        GameSave.watchAds();
        this.reset();
        objDis.SetActive(false);


        yield return new WaitForSeconds(0.5f);
        UIController.ins.openLose();

    }


    void runFill_hp_player(float _start, float _end)
    {
        // iTween calls the named onupdate method on this object each frame, so renaming
        // changehpplayer stops the bar from moving.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.3f, "onupdatetarget", this.gameObject, "onupdate", "changehpplayer", "easetype", iTween.EaseType.linear));
    }
    void changehpplayer(float _val)
    {
        img_hp_player.fillAmount = _val;
    }


    void runFill_mana_player(float _start, float _end)
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.3f, "onupdatetarget", this.gameObject, "onupdate", "changemanaplayer", "easetype", iTween.EaseType.linear));
    }
    void changemanaplayer(float _val)
    {
        img_mana_player.fillAmount = _val;
    }


    void runFill_hp_enemy(float _start, float _end)
    {
        // Enemy bars animate in 0.15 s instead of the player's 0.3 s.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.15f, "onupdatetarget", this.gameObject, "onupdate", "changehpenemy", "easetype", iTween.EaseType.linear));
    }
    void runFill_mana_enemy(float _start, float _end)
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.15f, "onupdatetarget", this.gameObject, "onupdate", "changemanaenemy", "easetype", iTween.EaseType.linear));
    }
    void changemanaenemy(float _val)
    {
        img_mana_enemy.fillAmount = _val;
    }
    void changehpenemy(float _val)
    {
        img_hp_enemy.fillAmount = _val;
    }

    public void loadEnemyRound()
    {
        // After 2 s the round banner coroutine and the next enemy load start in the same frame.
        StartCoroutine(this.delayLoadEnemy(2f));
    }

    IEnumerator delayLoadEnemy(float times)
    {
        yield return new WaitForSeconds(times);
        StartCoroutine(this.runRound());
        GameController.instance.loadEnemyWithIndex();

    }

    public void loadEnemyRoundFinal()
    {
        StartCoroutine(this.delayLoadEnemyFinal(2f));
    }

    IEnumerator delayLoadEnemyFinal(float times)
    {
        yield return new WaitForSeconds(times);
        StartCoroutine(this.runFinalRound());
        GameController.instance.loadEnemyWithIndex();

    }

    /// <summary>
    /// Reached by name through Invoke; it freezes the game until a tutorial button calls
    /// returnPlay.
    /// </summary>
    void showStepSSJ()
    {
        this.maskTutorial.SetActive(true);
        this.step_SSJ.SetActive(true);

        Time.timeScale = 0;
    }
    public IEnumerator showStepKaioken(float times)
    {
        // A scaled-time wait, so it does not finish while another pause holds Time.timeScale at 0.
        yield return new WaitForSeconds(times);

        if (this.valKaioken.Equals("NO"))
        {
            this.maskTutorial.SetActive(true);
            this.step_kaioken.SetActive(true);

            Time.timeScale = 0;
        }
    }

    public IEnumerator showStepDragon(float times)
    {
        yield return new WaitForSeconds(times);

        if (this.valDragon.Equals("NO"))
        {
            this.maskTutorial.SetActive(true);
            this.step_dragon.SetActive(true);

            Time.timeScale = 0;
        }
    }

    public void doneTutorial(string _key)
    {

        // The key is saved before the switch, so an unknown key is still stored as "YES" but
        // changes no field.
        GameSave.WritePlayerPrefebsString(_key, "YES");
        switch (_key)
        {
            case "DONE_TUT_SSJ":
                this.valSSJ = "YES";
                break;

            case "DONE_TUT_KAIOKEN":
                this.valKaioken = "YES";
                break;

            case "DONE_TUT_DRAGON":
                this.valDragon = "YES";
                break;
        }
    }

    public void returnPlay()
    {
        Time.timeScale = 1;
    }

    public void runAnimEatGold()
    {
        this.setPosGold.runAnim();
    }

    //pause logic
    public void pauseGame()
    {
        // Pausing works only once the countdown has enabled play; playGame resumes.
        if (GameController.isStartGame == true)
        {
            this.objPauseGame.SetActive(true);
            Time.timeScale = 0;
        }

    }

    public void playGame()
    {
        Time.timeScale = 1;
    }

    public void btnHome()
    {
        // Restores normal time before the hero is destroyed, so any delayed steps it starts are
        // not frozen.
        Time.timeScale = 1;
        this.hero.destroyNow();
    }
}

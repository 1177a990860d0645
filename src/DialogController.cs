/*
 * Shows the game's pop-up dialogs and plays a matching sound. Each show method activates one
 * Inspector-assigned object and plays the alert, success or failed clip through runAdudioAlert. A
 * few methods also grant gold or experience through GameSave while showing their dialog. The
 * video-reward dialogs also hide the video-not-ready notice so it does not stay open behind them.
 * Other classes reach this controller through the static ins set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DialogController : MonoBehaviour
{
    /// <summary>
    /// In this class the dialog objects are only switched on, except dialogVideoNotReady, which
    /// disableDialogNotReadyVideo also hides.
    /// </summary>
    public GameObject dialogPurchaser, dialogWatchVideo, dialogVideoNotReady, dialogFreeCoin, dialogWatchVideoTransform;
    public Text txtPurchaser_Gold;
    public GameObject notEnoughtGoldDialog, notEnoughtGoldDialogUpgrade, upgradeSkillSucess, notEnoughtExpDialog, notEnoughtGoldDialogVQMM, dialogVideoNotReady_transform, dialogRequiredLevel, dialogWatchVideoSpin, dialogRewardLuckyWheel, dialogNotEnoughtSpin, dialogBackupFirst;
    public Text txtRequiredLevel;
    public UIPanel objTransform2;
    public static DialogController ins;
    public DailyGiftController DGC;
    public Sprite spEnoughtCondition, spNotEnoughtCondition;
    [Header("===")]
    public GameObject rewardGoldDialogMission;
    public Text txtRewardGoldMission;
    [Header("===X2===")]
    public GameObject dialogX2;
    public Text txtGoldX2, txtExpX2;
    [Header("===rate===")]
    public GameObject rateDialog;
    public GameObject newDayDialog;
    public AudioSource _souce;
    /// <summary>
    /// These are the clips played by runAudioAlert_Message, runAudioAlert_Success and
    /// runAudioAlert_Failed.
    /// </summary>
    public AudioClip _clipAlert, _clipSuccess, _clipFailed;
    [Header("===lucky whell===")]
    public GameObject dialogBuySpin, dialogBuySuccess;
    [Header("==========")]
    public GameObject dialogNewGame;
    [Header("==========")]
    public GameObject dialogBuyDownLevel, dialogBuyDownLevelSuccess;
    [Header("===========")]
    public GameObject dialogNotNetworkTopDownLevel, dialogMustLoginFB, dialogMustLoginFBRestore, dialogGiftFirstGame;
    public GameObject effectNewGame;
    [Header("==========")]
    public Text txtGoldVictory;
    [Header("==========")]
    public Text txtGoldLose;
    public GameObject objSetNameSuccess;
    [Header("==============")]
    public GameObject dialogThankyouRate;
    [Header("===============")]
    public GameObject dialogAlertAdvance, dialogAdvanceSuccess, dialogUnlockVegeta;
    private void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// Sound plays only while GameSave.isSoundON is set. The single AudioSource gets its clip
    /// swapped, so a new alert cuts off one that is still playing.
    /// </summary>
    public void runAdudioAlert(AudioClip _clip)
    {
        if (GameSave.isSoundON)
        {
            _souce.clip = _clip;
            _souce.Play();
        }
    }
    /// <summary>
    /// These parameterless wrappers each play one fixed clip through runAdudioAlert.
    /// </summary>
    public void runAudioAlert_Message()
    {
        runAdudioAlert(_clipAlert);
    }

    public void runAudioAlert_Success()
    {
        runAdudioAlert(_clipSuccess);
    }
    public void runAudioAlert_Failed()
    {
        runAdudioAlert(_clipFailed);
    }

    /// <summary>
    /// Passes the key straight to GameSave.watchVideo; this class does no other work on it.
    /// </summary>
    public void watchVideo(string _key)
    {
        GameSave.watchVideo(_key);
    }

    public void showRequiredLevel(int _val)
    {
        // For example, _val 10 shows "Required Level >= 10" and plays the failed clip.
        txtRequiredLevel.text = "Required Level >= " + _val;
        dialogRequiredLevel.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    /// <summary>
    /// The video-reward dialogs below call this so that a not-ready notice left open is closed once
    /// a reward arrives.
    /// </summary>
    void disableDialogNotReadyVideo()
    {
        dialogVideoNotReady.SetActive(false);
    }
    public void showDialogVideoNotReady()
    {
        dialogVideoNotReady.SetActive(true);
        runAdudioAlert(_clipFailed);
    }
	
	public void showDialogVideoNotReady_Transform()
    {
        dialogVideoNotReady_transform.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    public void showDialogRewardGoldMission(int num)
    {
        txtRewardGoldMission.text = num.ToString();
        rewardGoldDialogMission.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    public void showDialogPurchaser(string str)
    {
        dialogPurchaser.SetActive(true);
        txtPurchaser_Gold.text = str;
        runAdudioAlert(_clipSuccess);
    }

    /// <summary>
    /// Adds the gold through GameSave, then asks Top to refresh the amount it shows.
    /// </summary>
    public void addGoldWatchVideo(int num)
    {
        GameSave.addGold(num);
        Top.ins.getCurrentGold();
    }

    /// <summary>
    /// Opens the video offer with the alert clip and closes any not-ready notice.
    /// </summary>
    public void showDialogWatchVideo()
    {
        dialogWatchVideo.SetActive(true);
        runAdudioAlert(_clipAlert);
        disableDialogNotReadyVideo();
    }

    public void showDialogWatchVideoTransform()
    {
        dialogWatchVideoTransform.SetActive(true);
        runAdudioAlert(_clipAlert);
        disableDialogNotReadyVideo();
    }

    /// <summary>
    /// Grants a flat 500 gold on every call, and FreeCoinController calls it once per claimed
    /// reward. The gold display refresh is skipped when no Top instance exists.
    /// </summary>
    public void showDialogFreeCoin()
    {
        GameSave.addGold(500);
        if (Top.ins != null) Top.ins.getCurrentGold();
        dialogFreeCoin.SetActive(true);
        runAdudioAlert(_clipAlert);
        disableDialogNotReadyVideo();
    }

    /// <summary>
    /// The reward itself is handled by DGC.getRewardVideo; this method only adds the sound.
    /// </summary>
    public void showDialogGift()
    {
        DGC.getRewardVideo();
        runAdudioAlert(_clipAlert);
    }

    public void showDialogNotEnoughtGold()
    {
        notEnoughtGoldDialog.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    public void showDialogNotEnoughtGoldSpin()
    {
        notEnoughtGoldDialogVQMM.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    public void showDialogNotEnoughtGold_Upgrade()
    {
        notEnoughtGoldDialogUpgrade.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    public void showDialogUpgradeSkillSuccess()
    {
        upgradeSkillSucess.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    public void showDialogNotEnoughtExp()
    {
        notEnoughtExpDialog.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    public void showDialogWatchVideoSpin()
    {
        dialogWatchVideoSpin.SetActive(true);
        runAdudioAlert(_clipAlert);
    }
    public void showDialogNotEnoughtSpin()
    {
        dialogNotEnoughtSpin.SetActive(true);
        runAdudioAlert(_clipFailed);
    }
    public void showDialogRewardLuckyWheel()
    {
        dialogRewardLuckyWheel.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    public void showDialogBackupFirst()
    {
        dialogBackupFirst.SetActive(true);
        runAdudioAlert(_clipFailed);
    }

    /// <summary>
    /// The texts are filled from goldX2 and expX2 before those same amounts are added, so the
    /// dialog shows exactly what is granted.
    /// </summary>
    public void showDialogX2()
    {
        dialogX2.SetActive(true);
        txtGoldX2.text = GameSave.goldX2.ToString();
        txtExpX2.text = GameSave.expX2.ToString();
        GameSave.addGold(GameSave.goldX2);
        GameSave.addExp(GameSave.expX2);
        runAdudioAlert(_clipSuccess);
        disableDialogNotReadyVideo();
    }

    /// <summary>
    /// Sets GameSave.isShowRateDialog before the dialog appears, so other code can tell it has been
    /// shown.
    /// </summary>
    public void showDialogRate()
    {
        GameSave.isShowRateDialog = true;
        rateDialog.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    public void showDialogNewDay()
    {
        newDayDialog.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    public void showDialogBuySpin()
    {
        runAdudioAlert(_clipAlert);
        dialogBuySpin.SetActive(true);
    }
    public void showDialogBuySuccess()
    {
        runAdudioAlert(_clipSuccess);
        dialogBuySuccess.SetActive(true);
    }

    /// <summary>
    /// Sets GameSave.isShowNewGameDialog before opening the new-game dialog.
    /// </summary>
    public void showDialogNewGame()
    {
        GameSave.isShowNewGameDialog = true;
        dialogNewGame.SetActive(true);
        runAdudioAlert(_clipAlert);

    }
    public void navigateNewGame()
    {
    }

    public void showDialogBuyDownLevel()
    {
        dialogBuyDownLevel.SetActive(true);
        runAdudioAlert(_clipAlert);
    }
    public void showDialogBuyDownLevelSuccess()
    {
        dialogBuyDownLevelSuccess.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    /// <summary>
    /// Writes 0 to NUM_RATE in player prefs when rating is cancelled.
    /// </summary>
    public void calcelRate()
    {
        GameSave.WritePlayerPrefebsInt("NUM_RATE", 0);
    }

    public void showNotNetworkDownLevel()
    {
        dialogNotNetworkTopDownLevel.SetActive(true);
        runAdudioAlert(_clipAlert);
    }
    /// <summary>
    /// The two login dialogs differ only in which object they open; both use the alert clip.
    /// </summary>
    public void showDialogMustLoginFB()
    {
        dialogMustLoginFB.SetActive(true);
        runAdudioAlert(_clipAlert);
    }
    public void showDialogMustLoginFBRestore()
    {
        dialogMustLoginFBRestore.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    /// <summary>
    /// Grants 2000 gold and refreshes Top.ins. Unlike showDialogFreeCoin there is no null check, so
    /// a Top instance must exist when this runs.
    /// </summary>
    public void showDialogFirstGame()
    {
        GameSave.addGold(2000);
        Top.ins.getCurrentGold();
        dialogGiftFirstGame.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    public void showDialogSetNameSuccess()
    {
        objSetNameSuccess.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    public void showDialogThankyouRate()
    {
        dialogThankyouRate.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    /// <summary>
    /// The advance-mode alert uses the alert clip, while its success dialog uses the success clip.
    /// </summary>
    public void showDialogAlertAdvanceMode()
    {
        dialogAlertAdvance.SetActive(true);
        runAdudioAlert(_clipAlert);
    }

    public void showDialogAdvanceSuccess()
    {
        dialogAdvanceSuccess.SetActive(true);
        runAdudioAlert(_clipSuccess);
    }

    public void showDialogUnlockVegeta()
    {
        dialogUnlockVegeta.SetActive(true);
        runAdudioAlert(_clipAlert);
    }
}

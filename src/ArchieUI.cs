/*
 * Shows one mission or achievement row and keeps its claim state in PlayerPrefs under a key built
 * from a code. getCode must run first, because it sets the key that the claim check, getReward and
 * clearMission all use, and it loads the claim into valStart. getMaxPercent chooses the button
 * look, and getReward pays the gold and records the claim. getDataFromServer stores a server value
 * in valEnd, which clearMission and isClearAndReset compare against valStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchieUI : MonoBehaviour
{
    public Text txtDescriptions;
    public Image imgFill;
    public Text txtPercent;
    public Image imgBtnGet;
    public Text txtReward;
    public GameObject btnDone, btnGet;
    public bool isgetRewarded;
    public int rewardGold;
    /// <summary>
    /// Only getMaxPercent sets this true and only clearMission sets it false; getReward pays
    /// nothing while it is false.
    /// </summary>
    bool isMax = false;

    /// <summary>
    /// Claim state as 0 or 1: valStart is the local state, valEnd the server's.
    /// </summary>
    public int valStart, valEnd;
    public bool isMissionDaily;
    string rewardCode = string.Empty, str = string.Empty;
    public string getValueBackupMission()
    {

        int val = 0;
        string results = PlayerPrefs.GetString(rewardCode);
        if (results.Equals("rewardedddd"))
        {
            val = 1;
        }
        else
        {
            val = 0;
        }
        // The result is the GameObject name, a dash and the claim flag; for example, a claimed row
        // named "3" gives "3-1".
        return name + "-" + val;
    }
    public void getDescriptions(string _des)
    {
        txtDescriptions.text = _des;
    }
    public void getimgFIll(float _fill)
    {
        imgFill.fillAmount = _fill;
    }
    public void getPercent(string _des)
    {
        txtPercent.text = _des;
    }
    public void resetPercent(string _des)
    {
        txtPercent.text = _des;
    }
    public void getTextReward(string _des)
    {
        // int.Parse throws on text that is not a whole number; with the "#,##0" format, 12500
        // shows as "12,500".
        rewardGold = int.Parse(_des);
        txtReward.text = rewardGold.ToString("#,##0");
    }
    public void getCode(string _res)
    {
        // The same key is read here, written by getReward and cleared by clearMission.
        rewardCode = "REWARD_" + _res;
        string results = PlayerPrefs.GetString(rewardCode);
        if (results.Equals("rewardedddd"))
        {
            isgetRewarded = true;
            valStart = 1;
        }
        else
        {
            valStart = 0;
        }
    }
    public void getMaxPercent(bool check)
    {
        // A row that is already claimed shows the done button whatever check says.
        if (isgetRewarded)
        {
            btnGet.SetActive(false);
            btnDone.SetActive(true);
        }
        else
        {
            if (check)
            {
                isMax = true;
                imgBtnGet.sprite = DialogController.ins.spEnoughtCondition;
            }
            else
            {
                if (!isgetRewarded)
                {
                    imgBtnGet.sprite = DialogController.ins.spNotEnoughtCondition;
                }
            }
        }
    }
    public void getReward()
    {
        if (isMax)
        {
            btnGet.SetActive(false);
            btnDone.SetActive(true);
            GameSave.addGold(rewardGold);
            Top.ins.getCurrentGold();
            DialogController.ins.showDialogRewardGoldMission(rewardGold);
            GameSave.WritePlayerPrefebsString(rewardCode, "rewardedddd");
            // Keeps valStart equal to the saved claim, so a later clearMission compares the new
            // state.
            valStart = 1;
            // A daily mission counts toward DONE_DAILY, any other toward achievements.
            if (!isMissionDaily)
            {
                GameSave.addArchivement(1);
            }
            else
            {
                GetComponentInParent<DailyMission>().doneDaily();
            }
        }
    }
    public void getDataFromServer(int val)
    {
        valEnd = val;
    }
    /// <summary>
    /// A server value that differs from the local claim state clears the saved claim; a claimed
    /// trophy row also takes its achievement back.
    /// </summary>
    public void clearMission()
    {
        if (valEnd != valStart)
        {
            Debug.Log("reset: " + txtDescriptions.text + "   " + imgFill.fillAmount);
            GameSave.WritePlayerPrefebsString(rewardCode, string.Empty);
            btnDone.SetActive(false);
            btnGet.SetActive(true);
            imgBtnGet.sprite = DialogController.ins.spNotEnoughtCondition;
            isMax = false;
            imgFill.fillAmount = 0;
            // Only a claimed non-daily row added an achievement in getReward, so only such a row
            // takes one back.
            if (valStart == 1 && !isMissionDaily)
            {
                GameSave.addArchivement(-1);
            }
        }
        else
        {
            // The states agree but nothing is claimed, so the bar and button show that the goal is
            // not met.
            if (valStart == 0)
            {
                imgFill.fillAmount = 0;
                imgBtnGet.sprite = DialogController.ins.spNotEnoughtCondition;
            }
        }
    }
    public bool isClearAndReset()
    {
        if (name.Equals("1"))
        {
            Debug.Log(valStart + "===: " + valEnd);
        }
        // Returns true exactly when the server state and the local claim state differ.
        if (valEnd != valStart)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

/*
 * Drives tutorial overlays through a singleton set in Awake. It toggles the shared touch-pause
 * flag, branches the upgrade tutorial on the player's gold, and shows the win, lose or advance
 * panel while hiding listed objects. A stored flag guards the advance panel so that it appears
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialController : MonoBehaviour
{
    public static TutorialController ins;

    public GameObject objWin1, objLose1, objAdvance1, objEnable;
    public List<GameObject> objDisable, objDisableAdvance;

    //UPGRADE
    public GameObject up1, up2, up3;

    void Awake()
    {
        ins = this;
    }

    public void playTouch()
    {
        GameSave.isPauseTouch = false;

    }

    public void pauseTouch()
    {
        GameSave.isPauseTouch = true;

    }

    private void upgradeOk()
    {
        up1.SetActive(false);
        up2.SetActive(true);
    }

    private void upgradeFailed()
    {
        up1.SetActive(false);
        up3.SetActive(true);
    }

    public void checkGoldUpgrade()
    {
        int val = GameSave.getGold();
        // The threshold is the literal 500: with 499 gold up3 is shown, with 500 up2 is shown, and
        // up1 is hidden either way.
        if (val >= 500)
        {
            upgradeOk();
        }
        else
        {
            upgradeFailed();
        }
    }

    public void showObjWin()
    {
        Debug.Log("Show Winnnnn");
        objWin1.SetActive(true);
        for (int i = 0; i < objDisable.Count; i++)
        {
            objDisable[i].SetActive(false);
        }
    }

    public void showObjLose()
    {
        objLose1.SetActive(true);
        for (int i = 0; i < objDisable.Count; i++)
        {
            objDisable[i].SetActive(false);
        }
    }

    public void showObjAdvance1()
    {
        if (GameSave.getCurrentSSJ() >= 2)
        {
            string read = GameSave.ReadPlayerPrefebsString(DEFINE.DONE_TUT_ADVANCE);
            // Only the exact string "NO" opens the panel; any other stored value leaves it hidden.
            if (read.Equals("NO"))
            {
                // The flag becomes "YES" before the panel shows, so later calls skip the panel.
                GameSave.WritePlayerPrefebsString(DEFINE.DONE_TUT_ADVANCE, "YES");
                objAdvance1.SetActive(true);
                UIController.ins.checkUnlockAdvance();
                for (int i = 0; i < objDisableAdvance.Count; i++)
                {
                    objDisableAdvance[i].SetActive(false);
                }
                // Touch input stays paused after the panel opens and resumes only when playTouch
                // is called.
                GameSave.isPauseTouch = true;
            }
        }
    }

    public void doneTutUpgradeSkill()
    {
        GameSave.WritePlayerPrefebsString(DEFINE.DONE_TUT_UPGRADESKILL, "YES");
    }

}

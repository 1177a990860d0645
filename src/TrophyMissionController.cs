/*
 * Fills a list of trophy UI rows from a freshly built Archie mission set, resets rows that are
 * finished or not yet started, loads rows from server data, and packs the rows back into a backup
 * string kept in GameSave.strTrophy.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrophyMissionController : MonoBehaviour
{

    public List<ArchieUI> listUI;
    string str = string.Empty;

    void OnEnable()
    {
        // Enabling clears the cached backup string, then rebuilds the rows from local data only
        // when GameSave.isClickRestore is false.
        GameSave.strTrophy = string.Empty;
        if (!GameSave.isClickRestore)
        {
            loadArchie();
        }

    }

    public void loadArchie()
    {
        Archie archie = new Archie();
        archie.init();
        List<GameArchie> listArchie = archie.archies;
        // Rows pair with missions by index, so the Archie list must hold at least as many entries
        // as listUI.
        for (int i = 0; i < listUI.Count; i++)
        {
            listUI[i].getCode(listArchie[i].getCode());
            listUI[i].getDescriptions(listArchie[i].getName());
            listUI[i].getimgFIll(listArchie[i].getFIll());
            listUI[i].getPercent(listArchie[i].getPercent());
            listUI[i].getTextReward(listArchie[i].getRewardGoldDiamond());
            listUI[i].getMaxPercent(listArchie[i].getMaxPercent());
        }
    }


    public void checkClearMission()
    {
        Archie archie = new Archie();
        archie.init();
        List<GameArchie> listArchie = archie.archies;
        Debug.Log("clear mission Trophhy");
        for (int i = 0; i < listUI.Count; i++)
        {
            listUI[i].clearMission();

            // A row's percent is reset either when it reports clear-and-reset or when its valStart
            // is 0; any other row keeps its progress.
            if (listUI[i].isClearAndReset())
            {
                listUI[i].resetPercent(listArchie[i].resetPercent());
            }
            else
            {
                if (listUI[i].valStart == 0)
                {
                    listUI[i].resetPercent(listArchie[i].resetPercent());
                }
            }

        }

    }

    public void getDataFromServer()
    {
        GameSave.isClickRestore = false;
        // Rows are filled by index from DataHelper.ins.listTrophy, so that list must be at least
        // as long as listUI.
        for (int i = 0; i < listUI.Count; i++)
        {
            listUI[i].getDataFromServer(DataHelper.ins.listTrophy[i]);
        }
    }

    public string getValBackup()
    {
        str = string.Empty;
        for (int i = 0; i < listUI.Count; i++)
        {
            // A comma follows each row's value, including the last, so two rows give "a,b,".
            str = str + listUI[i].getValueBackupMission() + ",";
        }
        GameSave.strTrophy = str;
        return str;
    }
}

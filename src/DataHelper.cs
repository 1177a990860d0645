/*
 * Backs up and restores player progress over HTTP. save collects gold, SSJ, play levels, skill
 * levels, mission strings and a mission count from GameSave into one pipe-separated text of "Key:
 * value" fields, then posts it with the ID in GameSave.facebookID. restore posts the same ID, and
 * onRestoreSuccess parses the reply in that same layout. backUp and Restore start a 15-second
 * timeout, and every success or failure callback stops it and reports the outcome to
 * dataController.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;
using System.Collections;

public class DataHelper : YMonobehaviour
{
    private const string HOST_BACKUP = "http://game-data.example/dragonfight/saveData.php?game_id=" + "dragonfight";
    private const string HOST_RESTORE = "http://game-data.example/dragonfight/getData.php?game_id=" + "dragonfight";
    private const string DEVICE_ID = "&device_id=";
    private const string DATAHANDER = "&dataSave=";

    private string deviceid = string.Empty;
    private string dataFull = string.Empty;
    public DataController dataController;
    int lv1, lv2, lv3, lv4, lv5;
    public List<string> listNameSkill;
    public List<int> listLvSkill, listDaily, listTrophy;

    public DailyMission dm;
    public TrophyMissionController tm;

    public static DataHelper ins;
    private void Awake()
    {
        ins = this;
    }

    void Start()
    {
        deviceid = SystemInfo.deviceUniqueIdentifier;
    }
    public void clearData()
    {
        listLvSkill.Clear();
    }

    private bool checkConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    public void save()
    {
        Player pl = GameSave.getPlayer();

        dm.getValBackup();
        tm.getValBackup();
        lv1 = GameSave.getLevelSkill("SKILL 1");
        lv2 = GameSave.getLevelSkill("SKILL 2");
        lv3 = GameSave.getLevelSkill("SKILL 3");
        lv4 = GameSave.getLevelSkill("SKILL 4");
        lv5 = GameSave.getLevelSkill("SKILL 5");
        // Skill levels are joined by commas, so levels 1, 3, 0, 2 and 5 give "1,3,0,2,5";
        // onRestoreSuccess splits this list back into integers.
        string levelSkill = string.Concat(lv1, ",", lv2, ",", lv3, ",", lv4, ",", lv5);
        // The four play levels keep a fixed order: GOKU normal, GOKU advance, VEGETA normal,
        // VEGETA advance. restore writes them back to the same keys in the same order.
        string levelPlay = string.Concat(GameSave.ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL"), ",", GameSave.ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE"), ",", GameSave.ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL"), ",", GameSave.ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE"));
        // onRestoreSuccess reads these nine fields by position, not by key, so their order here
        // must match its parsing.
        dataFull = string.Concat("Gold: ", GameSave.getGold(), "|SSJ: ", GameSave.getCurrentSSJ(), "|Exp: 1000|LevelPlay: ", levelPlay, "|LevelSkill: ", levelSkill, "|MaxLevel: ", GameSave.isMaxLevel(), "|Daily: ",
            GameSave.strDaily, "|Trophy: ", GameSave.strTrophy, "|NumMission: ", GameSave.ReadPlayerPrefebsInt("NUM_MISSIONDAILY"));

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("game_id", "dragonfight");
        param.Add("device_id",GameSave.facebookID);
        param.Add("dataSave", dataFull);

        POST(HOST_BACKUP, param,onBackupSuccess, onBackupFail, 10);
    }

    public void restore()
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("game_id", "dragonfight");
        param.Add("device_id",GameSave.facebookID);
        POST(HOST_RESTORE, param, onRestoreSuccess, onRestoreFailed, 10);
    }

    void onBackupSuccess(string res)
    {
        dataController.backupSuccess(true);
        timeoutHandler(false);
        GameSave.WritePlayerPrefebsString("IS_BACKUP_SUCCESS","OK");
        dataFull = string.Empty;
    }

    void onBackupFail(string res)
    {
        dataController.backupSuccess(false);
        timeoutHandler(false);
    }

    void onRestoreSuccess(string res)
    {
        // A null reply becomes an empty array, which then fails the length check below.
        string[] sSplit = res != null ? res.Split('|') : new string[0];
        string valGold, valueSSJ, valueExp, valuelvPlay, valuelvSkill, valueMaxLevel, valueDaily, valueTrophy, valueNumMission;
        int numGold, numSSJ, numExp, numMission;
        // Every field is parsed and checked before anything is written, so a malformed reply
        // leaves local data untouched and goes to onRestoreFailed. tryGetValue keeps the text
        // after the colon with its leading space, so "Gold: 500" gives " 500", which int.TryParse
        // still accepts because the default integer style allows surrounding whitespace.
        if (sSplit.Length < 9
            || !tryGetValue(sSplit[0], out valGold)
            || !tryGetValue(sSplit[1], out valueSSJ)
            || !tryGetValue(sSplit[2], out valueExp)
            || !tryGetValue(sSplit[3], out valuelvPlay)
            || !tryGetValue(sSplit[4], out valuelvSkill)
            || !tryGetValue(sSplit[5], out valueMaxLevel)
            || !tryGetValue(sSplit[6], out valueDaily)
            || !tryGetValue(sSplit[7], out valueTrophy)
            || !tryGetValue(sSplit[8], out valueNumMission)
            || !int.TryParse(valGold, out numGold)
            || !int.TryParse(valueSSJ, out numSSJ)
            || !int.TryParse(valueExp, out numExp)
            || !int.TryParse(valueNumMission, out numMission))
        {
            onRestoreFailed(res);
            return;
        }

        string[] arrLvPlay = valuelvPlay.Split(',');
        int[] lvPlay = new int[4];
        // Fewer than four play levels counts as a failure; any entries beyond four are ignored.
        if (arrLvPlay.Length < lvPlay.Length)
        {
            onRestoreFailed(res);
            return;
        }
        for (int i = 0; i < lvPlay.Length; i++)
        {
            if (!int.TryParse(arrLvPlay[i], out lvPlay[i]))
            {
                onRestoreFailed(res);
                return;
            }
        }

        string[] arrlvSkill = valuelvSkill.Split(',');
        List<int> lvSkill = new List<int>(arrlvSkill.Length);
        for (int i = 0; i < arrlvSkill.Length; i++)
        {
            int lv;
            if (!int.TryParse(arrlvSkill[i], out lv))
            {
                onRestoreFailed(res);
                return;
            }
            lvSkill.Add(lv);
        }

        List<int> daily = new List<int>();
        List<int> trophy = new List<int>();
        // The daily and trophy strings use the "x-y," entry layout that tryParseEntries reads.
        if (!tryParseEntries(valueDaily, daily) || !tryParseEntries(valueTrophy, trophy))
        {
            onRestoreFailed(res);
            return;
        }

        // isClickRestore makes MissionController.select load missions through the restore path
        // instead of calling loadArchie.
        GameSave.isClickRestore = true;
        dataController.restoreSuccess(true);
        // The timeout is stopped only after parsing has succeeded, and before the values are
        // applied.
        timeoutHandler(false);

        //gold
        GameSave.addGoldRestore(numGold);
        Top.ins.UpdateGold(numGold);

        //SSJ
        GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_SONGOKU", numSSJ);
        // The name is "SSJ", then the count, then the result of GameSave.getVal(); numSSJ 2 gives
        // "SSJ2" followed by that value.
        string nameSSJ = "SSJ" + numSSJ + GameSave.getVal();
        Player pl = GameSave.getPlayerWithName(nameSSJ);

        //levelplay
        GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL", lvPlay[0]);
        GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE", lvPlay[1]);
        GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL", lvPlay[2]);
        GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE", lvPlay[3]);

        //levelskill
        listLvSkill.Clear();
        listLvSkill.AddRange(lvSkill);
        // Names and levels are paired by index up to the shorter list, so surplus entries on
        // either side are skipped.
        for (int i = 0; i < listNameSkill.Count && i < listLvSkill.Count; i++)
        {
            SkillHero sk = GameSave.getSkill(listNameSkill[i]);
            sk.addLevelUpgradeConstant(listLvSkill[i]);
        }
        //max level
        if (valueMaxLevel.Trim().Equals("True"))
        {
            GameSave.WritePlayerPrefebsString("MAX_LEVEL", "YES");
        }

        //daily
        listDaily.Clear();
        listDaily.AddRange(daily);

        //trophy
        listTrophy.Clear();
        listTrophy.AddRange(trophy);
        
        //num mission
        GameSave.WritePlayerPrefebsInt("NUM_MISSIONDAILY", numMission);
    }

    /// <summary>
    /// Returns the text between the first and second ':' of a field. Returns false with a null
    /// value when the field has no ':'.
    /// </summary>
    private static bool tryGetValue(string field, out string value)
    {
        string[] parts = field.Split(':');
        value = parts.Length > 1 ? parts[1] : null;
        return value != null;
    }

    /// <summary>
    /// Appends the part after '-' of each comma-separated entry. The segment after the last comma
    /// is never read, so "1-5,2-7," yields 5 and 7, but "1-5,2-7" yields only 5. Returns false at
    /// the first entry with no '-' or a non-integer value, and keeps any values already appended.
    /// </summary>
    private static bool tryParseEntries(string value, List<int> result)
    {
        string[] arr = value.Split(',');
        for (int i = 0; i < arr.Length - 1; i++)
        {
            string[] parts = arr[i].Split('-');
            int val;
            if (parts.Length < 2 || !int.TryParse(parts[1], out val))
            {
                return false;
            }
            result.Add(val);
        }
        return true;
    }

    void onRestoreFailed(string res)
    {
        dataController.restoreSuccess(false);
        timeoutHandler(false);
    }

    /// <summary>
    /// The timeout starts once save has issued the request. Unless a callback stops it,
    /// dataController.requesTimeOut runs after 15 seconds.
    /// </summary>
    public void backUp()
    {
        save();
        timeoutHandler(true);
    }
    public void Restore()
    {
        restore();
        timeoutHandler(true);
    }
    System.Collections.IEnumerator requestTimeout()
    {
        yield return new WaitForSeconds(15);
        Debug.Log("time Outtt");
        dataController.requesTimeOut();
    }

    Coroutine co;
    /// <summary>
    /// A start runs requestTimeout and keeps its handle in co. A stop cancels that coroutine, and
    /// does nothing if none was ever started.
    /// </summary>
    void timeoutHandler(bool start)
    {
        if (start)
        {
            co = StartCoroutine("requestTimeout");
        }
        else
        {
            if (co != null)
            {
                StopCoroutine(co);
            }
        }
    }
}

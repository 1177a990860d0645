/*
 * Checks the mission panel's daily and trophy lists. It covers row texts and progress against the
 * GameSave counters, claiming rewards, the reset button, and restoring claims from DataHelper's
 * backup lists. Open starts every test from a new player on daily set 1, and Claim pays a row
 * directly through its getReward. Counters are raised through GameSave calls or scripted screens.
 * A MissionController.select click then redraws the chosen list (0 daily, 1 trophy) before its
 * rows are read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    /// <summary>A new player on daily set 1 (gold 1000, play 10, win 10, use 5 peas), missions open.</summary>
    static MissionController Open()
    {
        Play.NewPlayer();
        // The set number is written before the panel opens, so the rows are built from set 1.
        PlayerPrefs.SetInt("NUM_MISSIONDAILY", 1);
        Play.Do("wait 1", "click UIController.openMission");
        return Play.Get<MissionController>();
    }

    static void Claim(ArchieUI row)
    {
        // Called on the row itself rather than through a click command; the printed output that
        // follows is read and dropped.
        row.getReward();
        Play.Printed();
    }

    [Fact]
    public void RowsFollowTheirCountersAndFinishedOnesPay()
    {
        var mc = Open();
        List<ArchieUI> daily = mc.dailyMission.listUI, trophy = mc.trophyMission.listUI;
        // A new player's gold row already reads 1000/1000.
        Assert.Equal(new[] { "Collect 1000 Gold", "Play 10 match", "Win 10 match", "Use 5 peace green" }, daily.Select(r => r.txtDescriptions.text));
        Assert.Equal(new[] { "1000/1000", "0/10", "0/10", "0/5" }, daily.Select(r => r.txtPercent.text));

        // A won match (the counters the fight writes, then the victory screen) and a spin.
        GameSave.addPlayMatch(1);
        GameSave.totalGoldEarn = 1000;
        Play.Do("click UIController.openWin", "click UIController.openNormal");
        // totalGoldEarn is 1000 only while the victory screen runs, then it goes back to 0.
        GameSave.totalGoldEarn = 0;
        Play.Do("click UIController.openLuckyWheel", "click DialogController.watchVideo LUCKY_WHEEL", "click VQMMController.spin", "wait 5");
        // Selecting the daily tab again redraws its rows from the new counters.
        Play.Do("click MissionController.select 0");
        Assert.Equal(new[] { "1000/1000", "1/10", "1/10", "0/5" }, daily.Select(r => r.txtPercent.text));
        // The fill is the count over the goal, 1/10 = 0.1, compared to three decimals.
        Assert.Equal(0.1f, daily[1].imgFill.fillAmount, 3);
        Play.Do("click MissionController.select 1");
        Assert.Equal("Play match 100", trophy[20].txtDescriptions.text);
        // The one match shows on trophy rows 20 and 31 out of 100, and row 39 reaches its goal of
        // 1.
        Assert.Equal(new[] { "1/100", "1/100", "1/1" }, new[] { trophy[20], trophy[31], trophy[39] }.Select(r => r.txtPercent.text));

        int gold = Play.Int("GOLD"), trophies = Play.Int("ARCHIVEMENT");
        // Trophy row 39 pays 500 gold and one achievement; daily row 0 then pays 200, so gold
        // rises by 700 in all.
        Claim(trophy[39]);
        Assert.Equal(gold + 500, Play.Int("GOLD"));
        Assert.Equal(trophies + 1, Play.Int("ARCHIVEMENT"));
        Play.Do("click MissionController.select 0");
        Claim(daily[0]);
        Assert.Equal(gold + 700, Play.Int("GOLD"));
        Assert.Equal(1, Play.Int("DONE_DAILY"));
        // A claimed daily row stores "rewardedddd" under its reward key and counts in DONE_DAILY.
        Assert.Equal("rewardedddd", Play.Str("REWARD_DAY_COLLECT_1000_GOLD"));

        Play.Restart();
        Play.Do("click UIController.openMission");
        mc = Play.Get<MissionController>();
        Assert.True(mc.dailyMission.listUI[0].btnDone.activeSelf);
        // The backup value pairs the 1-based row number with 1 for claimed, so daily index 0 gives
        // "1-1" and trophy index 39 gives "40-1".
        Assert.Equal("1-1", mc.dailyMission.listUI[0].getValueBackupMission());
        Play.Do("click MissionController.select 1");
        Assert.True(mc.trophyMission.listUI[39].btnDone.activeSelf);
        Assert.Equal("40-1", mc.trophyMission.listUI[39].getValueBackupMission());
    }

    [Fact]
    public void FourClaimedDailyRowsCompleteADailyTask()
    {
        var mc = Open();
        // These match the goals of daily rows 1 to 3 exactly, and row 0 is already full.
        GameSave.addPlayMatch(10);
        GameSave.addWin(10);
        GameSave.addUsePeaceGreen(5);
        Play.Do("click MissionController.select 0");
        foreach (var row in mc.dailyMission.listUI)
        {
            Claim(row);
        }
        Assert.Equal(4, Play.Int("DONE_DAILY"));
        // Four claimed rows complete one daily task, which trophy row 36 counts as 1 of 10.
        Assert.Equal(1, Play.Int("COMPLETE_TASK_DAILY"));
        Play.Do("click MissionController.select 1");
        Assert.Equal("1/10", mc.trophyMission.listUI[36].txtPercent.text);
    }

    [Fact]
    public void ResetZeroesTheDailyCountersAndDoneDaily()
    {
        var mc = Open();
        GameSave.addPlayMatch(3);
        Play.Do("click MissionController.select 0");
        Claim(mc.dailyMission.listUI[0]);
        Assert.Equal(1, Play.Int("DONE_DAILY"));

        // Reset zeroes PLAY_10_MATCH and DONE_DAILY and drops the gold row to 0/1000, but leaves
        // the lifetime PLAY_MATCH at 3.
        Play.Do("click MissionController.btnReset");
        Assert.Equal(new[] { "0/1000", "0/10", "0/10", "0/5" }, mc.dailyMission.listUI.Select(r => r.txtPercent.text));
        Assert.Equal(0, Play.Int("DONE_DAILY"));
        Assert.Equal(0, Play.Int("PLAY_10_MATCH"));
        Assert.Equal(3, Play.Int("PLAY_MATCH"));

        GameSave.addUsePeaceGreen(5);
        Play.Do("click MissionController.select 0");
        // After the reset a row can be claimed again, and DONE_DAILY counts up from 0.
        Claim(mc.dailyMission.listUI[3]);
        Assert.Equal(1, Play.Int("DONE_DAILY"));
    }

    [Fact]
    public void ARestoreTakesTheClaimsFromTheBackupLists()
    {
        var mc = Open();
        // One end-game gold of 1000 fills both daily row 0 and trophy row 39, and both are then
        // claimed.
        GameSave.checkGoldEndGame(1000);
        Play.Do("click MissionController.select 1");
        Claim(mc.trophyMission.listUI[39]);
        Play.Do("click MissionController.select 0");
        Claim(mc.dailyMission.listUI[0]);
        int trophies = Play.Int("ARCHIVEMENT");

        // The backup has only trophy 1 claimed; the rows that differ are cleared, and only a
        // claimed trophy takes its achievement back.
        DataHelper.ins.listDaily = new List<int> { 0, 0, 0, 0 };
        // Forty-two zeros, with entry 0 then set to 1.
        DataHelper.ins.listTrophy = Enumerable.Repeat(0, 42).ToList();
        DataHelper.ins.listTrophy[0] = 1;
        // Set just before a select, so that select applies the backup lists.
        GameSave.isClickRestore = true;
        Play.Do("click MissionController.select 0");
        var row = mc.dailyMission.listUI[0];
        Assert.Equal("", Play.Str("REWARD_DAY_COLLECT_1000_GOLD"));
        Assert.True(row.btnGet.activeSelf && !row.btnDone.activeSelf);
        Assert.Equal("0/1000", row.txtPercent.text);
        // The row's counter is zeroed along with its claim.
        Assert.Equal(0, Play.Int("DAY_COLLECT_1000_GOLD"));
        Assert.Equal(trophies, Play.Int("ARCHIVEMENT"));

        // Set again before the trophy tab is selected; after that select it reads false.
        GameSave.isClickRestore = true;
        Play.Do("click MissionController.select 1");
        row = mc.trophyMission.listUI[39];
        Assert.Equal("", Play.Str("REWARD_COLLECT_1000_GOLD_IN_GAMEPLAY"));
        Assert.True(row.btnGet.activeSelf && !row.btnDone.activeSelf);
        Assert.Equal(trophies - 1, Play.Int("ARCHIVEMENT"));
        Assert.False(GameSave.isClickRestore);
    }
}

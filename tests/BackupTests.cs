/*
 * Tests backup and restore of saved progress against a local copy of the game's server, the
 * failure message when nothing answers, and the floating ad that server supplies. Server starts
 * the server program once for the whole class. UNITY_WEB_REDIRECT then points the game at it, and
 * a SIGNIN_USER_ID built from a fresh Guid gives each test a user id not used before. Replies come
 * back on other threads, so WaitForReply alternates real sleeps with game time until the dialog
 * appears.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class BackupTests
{
    /// <summary>
    /// Base URL of the started server, shared by every test in the class. It stays null until the
    /// first call to Server.
    /// </summary>
    static string server;

    /// <summary>The game's server stand-in, started once on a free port of this machine.</summary>
    static string Server()
    {
        if (server == null)
        {
            string dir = AppContext.BaseDirectory;
            // Walks up from the test output folder, one parent at a time, until a folder holds
            // stubs/server/ads.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "server", "ads")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            string ads = Path.Combine(dir, "stubs", "server", "ads", "ads.json");
            // Runs the Server assembly's entry point with "0" and the ads file as its arguments.
            // The thread is a background thread, so it does not keep the test process alive once
            // the tests end.
            new Thread(() => Assembly.Load("Server").EntryPoint.Invoke(null, new object[] { new[] { "0", ads } })) { IsBackground = true }.Start();
            string text = "";
            // Polls for at most 100 rounds of 50 ms (about 5 s), adding each round's printed text
            // until the "listening on" line appears.
            for (int i = 0; i < 100 && !text.Contains("listening on "); i++)
            {
                Thread.Sleep(50);
                text += Play.Printed();
            }
            server = Regex.Match(text, @"listening on (http://127\.0\.0\.1:\d+)").Groups[1].Value;
        }
        return server;
    }

    static void WaitForReply(Func<bool> done)
    {
        // Each round sleeps 20 ms so the server's reply can arrive, then advances the game 0.1 s
        // so the game handles it. That is at most 2 s of real time and 10 s of game time.
        for (int i = 0; i < 100 && !done(); i++)
        {
            Thread.Sleep(20);
            Play.Do("wait 0.1");
        }
    }

    [Fact]
    public void BackupKeepsTheProgressThatRestoreBringsBack()
    {
        Play.NewPlayer();
        Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", Server());
        Environment.SetEnvironmentVariable("SIGNIN_USER_ID", "player-" + Guid.NewGuid());
        // With no login recorded, the first backup must ask for a login instead of sending
        // anything.
        GameSave.isLoginFacebook = false;
        var data = Play.Get<DataController>();
        Play.Do("wait 1", "click DataController.showBackup");
        Assert.True(Play.Get<DialogController>().dialogMustLoginFB.activeSelf);

        Play.Do("click DataController.loginFB", "click DataController.showRestore");
        // After login, a restore asked for before any backup opens dialogBackupFirst.
        Assert.True(Play.Get<DialogController>().dialogBackupFirst.activeSelf);
        GameSave.getSkill("SKILL 2").addLevelUpgradeConstant(3);
        PlayerPrefs.SetInt("GOKU_LEVEL_PLAY_NORMAL", 7);
        PlayerPrefs.SetString("MAX_LEVEL", "YES");
        Play.Do("click DataController.showBackup", "click DataController.confirmBackup");
        WaitForReply(() => data.dialogSuccess.activeSelf);
        Assert.Equal("Backup data success !", data.txtSuccessDialog.text);
        Assert.Equal("OK", Play.Str("IS_BACKUP_SUCCESS"));

        // Everything is changed after the backup: more gold, skill level 0, level 1 and no
        // MAX_LEVEL. The restore must bring each value back.
        int gold = Play.Int("GOLD");
        GameSave.addGold(5000);
        GameSave.getSkill("SKILL 2").addLevelUpgradeConstant(0);
        PlayerPrefs.SetInt("GOKU_LEVEL_PLAY_NORMAL", 1);
        PlayerPrefs.DeleteKey("MAX_LEVEL");
        // The old success dialog is hidden so that WaitForReply waits for the restore's own reply.
        data.dialogSuccess.SetActive(false);
        Play.Do("click DataController.showRestore", "click DataController.confirmRestore");
        WaitForReply(() => data.dialogSuccess.activeSelf);
        Assert.Equal("Restore data success !", data.txtSuccessDialog.text);
        Assert.Equal(gold, Play.Int("GOLD"));
        Assert.Equal(gold.ToString(), Play.Get<Top>().txtGold.text);
        Assert.Equal(3, GameSave.getLevelSkill("SKILL 2"));
        Assert.Equal(7, Play.Int("GOKU_LEVEL_PLAY_NORMAL"));
        Assert.Equal("YES", Play.Str("MAX_LEVEL"));
    }

    [Fact]
    public void ASecondBackupSendsTheTrophiesAsTheyAreThen()
    {
        Play.NewPlayer();
        Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", Server());
        Environment.SetEnvironmentVariable("SIGNIN_USER_ID", "player-" + Guid.NewGuid());
        var data = Play.Get<DataController>();
        Play.Do("wait 1", "click UIController.openMission", "click MissionController.select 1", "click DataController.loginFB", "click DataController.confirmBackup");
        WaitForReply(() => data.dialogSuccess.activeSelf);

        // A trophy claimed after the first backup goes with the second.
        PlayerPrefs.SetString("REWARD_COLLECT_1000_GOLD_IN_GAMEPLAY", "rewardedddd");
        // The restore brings back what the latest backup sent. A 1 at listTrophy[39] afterwards
        // therefore shows that the second backup carried the trophy claimed after the first.
        foreach (string step in new[] { "confirmBackup", "confirmRestore" })
        {
            data.dialogSuccess.SetActive(false);
            Play.Do("click DataController." + step);
            WaitForReply(() => data.dialogSuccess.activeSelf);
        }
        Assert.Equal("Restore data success !", data.txtSuccessDialog.text);
        Assert.Equal(1, DataHelper.ins.listTrophy[39]);
    }

    [Fact]
    public void BackupWithTheServerDownShowsTheFailure()
    {
        Play.NewPlayer();
        // Binding port 0 gets a free port, and stopping at once leaves nothing listening there, so
        // the backup's request cannot connect.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", "http://127.0.0.1:" + port);
        var data = Play.Get<DataController>();
        Play.Do("wait 1", "click DataController.loginFB", "click DataController.confirmBackup");
        WaitForReply(() => data.dialogSuccess.activeSelf);
        Assert.Equal("Backup data failed !", data.txtSuccessDialog.text);
    }

    [Fact]
    public void FloatingAdShowsTheServersIconAndOpensItsStoreLink()
    {
        Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", Server());
        Play.NewPlayer();
        var ad = Play.Get<AWAds>();
        WaitForReply(() => ad.holder.activeSelf);
        // The icon's 64 by 48 size is the image the server hands out for the ad.
        Assert.Equal(64, ad.icon.sprite.texture.width);
        Assert.Equal(48, ad.icon.sprite.texture.height);
        Assert.Contains("OpenURL: https://play.example/", Play.Do("click AWAds.iconOnClick"));
    }
}

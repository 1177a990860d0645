/*
 * Drives the game through Play's scripted clicks and waits to check the rewarded videos, the
 * fallback when an ad network reports no fill, the victory double-gold video and the interstitial
 * after a match. Each test starts from Play.NewPlayer. ADS_NO_FILL names the networks that give no
 * ad, and every test that sets it clears it in a finally block so that later tests see both
 * networks filled.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void RewardedVideosOpenTheirDialogsAndCountOncePerReward()
    {
        Play.NewPlayer();
        var dialogs = Play.Get<DialogController>();
        Play.Do("wait 1", "click DialogController.watchVideo WATCH");
        Assert.True(dialogs.dialogWatchVideo.activeSelf);
        Play.Do("click DialogController.watchVideo WATCH_TRANSFORM");
        Assert.True(dialogs.dialogWatchVideoTransform.activeSelf);
        // Both videos count toward WATCHVIDEO and DAY_WATCH_VIDEO_10, so each of them reads 2
        // after the two clicks.
        Assert.Equal(2, Play.Int("WATCHVIDEO"));
        Assert.Equal(2, Play.Int("DAY_WATCH_VIDEO_10"));

        int gold = Play.Int("GOLD");
        Play.Do("click DialogController.addGoldWatchVideo 300");
        Assert.Equal(gold + 300, Play.Int("GOLD"));
        // The header's gold label must show the stored total, not only the pref.
        Assert.Equal((gold + 300).ToString(), Play.Get<Top>().txtGold.text);

        // A reload of the menu, as after a match, still grants one reward a video.
        Play.Do("scene menu", "wait 0.5", "click DialogController.watchVideo WATCH_READYPLAY");
        // The count goes from 2 to 3 with the third video. A reward counted twice after the reload
        // would give 4.
        Assert.Equal(3, Play.Int("WATCHVIDEO"));
    }

    [Fact]
    public void WithoutUnityAdsAVideoAfterAMenuReloadPaysOnceThroughAdMob()
    {
        Environment.SetEnvironmentVariable("ADS_NO_FILL", "unity");
        try
        {
            Play.NewPlayer();
            Play.Do("wait 1", "click DialogController.watchVideo LUCKY_WHEEL", "scene menu", "wait 0.5");
            Assert.Contains("[ads] rewarded video shown", Play.Do("click DialogController.watchVideo LUCKY_WHEEL"));
            Assert.Equal(2, Play.Int("SPIN"));
        }
        finally
        {
            // This runs even when an assert fails, so the no-fill setting never leaks into another
            // test.
            Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
        }
    }

    [Fact]
    public void WithNeitherNetworkFilledAVideoOpensTheNotReadyDialog()
    {
        Environment.SetEnvironmentVariable("ADS_NO_FILL", "unity,admob");
        try
        {
            Play.NewPlayer();
            var dialogs = Play.Get<DialogController>();
            Play.Do("wait 1", "click DialogController.watchVideo WATCH");
            Assert.True(dialogs.dialogVideoNotReady.activeSelf);
            Play.Do("click DialogController.watchVideo WATCH_TRANSFORM");
            Assert.True(dialogs.dialogVideoNotReady_transform.activeSelf);
        }
        finally
        {
            Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
        }
    }

    [Fact]
    public void VictoryVideoDoublesTheMatchGold()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openWin");
        int gold = Play.Int("GOLD");
        Play.Do("click Win.save", "click DialogController.watchVideo VICTORY");
        Assert.Equal(gold + GameSave.goldX2, Play.Int("GOLD"));
        // goldX2 is twice the sum of the match's gold and 200. With 50 earned in the match, the
        // video pays (50 + 200) * 2 = 500.
        Assert.Equal((GameSave.totalGoldEarn + 200) * 2, GameSave.goldX2);
        Assert.True(Play.Get<DialogController>().dialogX2.activeSelf);
    }

    [Fact]
    public void InterstitialAfterAMatchIsNotShownToAVipPlayer()
    {
        Play.NewPlayer();
        Play.Do("wait 1");
        // AsGameCode runs watchAds the way the game itself would call it after a match.
        // Play.Printed then holds what was written since.
        Engine.AsGameCode(GameSave.watchAds);
        Assert.Contains("interstitial shown", Play.Printed());

        Play.Do("click AdsManager.setUserVIP");
        Engine.AsGameCode(GameSave.watchAds);
        Assert.DoesNotContain("interstitial shown", Play.Printed());
        // Asking again after Play.Restart checks that the VIP choice outlasts a restart.
        Play.Restart();
        Engine.AsGameCode(GameSave.watchAds);
        Assert.DoesNotContain("interstitial shown", Play.Printed());
    }
}

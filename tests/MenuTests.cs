/*
 * Drives the home-screen panels through Play's scripted commands and checks their effect on saved
 * prefs and visible objects. Each test starts from Play.NewPlayer and runs commands such as "click
 * Class.method arg" or "wait seconds", in order, through Play.Do. It then reads values with
 * Play.Int or Play.Str and components with Play.Get. Play.Restart checks that a state survives
 * into a new run. TZ and UNITY_OFFLINE are set for single tests and put back in finally blocks.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FreeCoinPaysEachOfferOnceAndKeepsItDone()
    {
        Play.NewPlayer();
        // The first wait gives the scene a second before the panel opens; a new player sees both
        // first-time offers.
        Play.Do("wait 1", "click UIController.openFreeCoin");
        var panel = Play.Get<FreeCoinController>();
        Assert.True(panel.objLikFirst.activeSelf && panel.objRateFirst.activeSelf);
        int gold = Play.Int("GOLD");

        // Each offer is clicked twice, yet gold rises by 500 only once, so a repeated click pays
        // nothing.
        Play.Do("click FreeCoinController.LikePage", "click FreeCoinController.LikePage");
        Assert.Equal(gold + 500, Play.Int("GOLD"));
        // Do returns the printed output of its commands, so the output of the feedback clicks can
        // be searched.
        string printed = Play.Do("click FreeCoinController.FeedBack", "click FreeCoinController.FeedBack");
        Assert.Equal(gold + 1000, Play.Int("GOLD"));
        // Splitting on the market-details OpenURL prefix gives one piece more than the number of
        // opens; one piece after the first means the store page opened exactly once for two
        // clicks.
        Assert.Single(printed.Split("OpenURL: market://details?id=")[1..]);

        // After a restart the panel must show the done objects instead of the first-time offers.
        Play.Restart();
        Play.Do("click UIController.openFreeCoin");
        panel = Play.Get<FreeCoinController>();
        Assert.True(panel.objLikeBehind.activeSelf && panel.objRateBehind.activeSelf);
        Assert.False(panel.objLikFirst.activeSelf || panel.objRateFirst.activeSelf);
    }

    [Fact]
    public void DailyGiftOpensOncePerDayAndClaimsTodaysReward()
    {
        Play.NewPlayer();
        Play.Do("click UIController.openDailGift", "wait 0.5");
        var gift = Play.Get<DailyGiftController>();
        // Half a second after opening, a new player can claim today's gift.
        Assert.True(gift.btnGet.activeSelf);
        int gold = Play.Int("GOLD"), peas = Play.Int("PEACE_GREEN");

        Play.Do("click DailyGiftController.getReward");
        Assert.True(gift.rewardSuccessDialog.activeSelf);
        // The reward is either gold or green peas, so the test only checks that one of them grew.
        Assert.True(Play.Int("GOLD") > gold || Play.Int("PEACE_GREEN") > peas);

        // Closing and reopening on the same day must show the received button instead of the get
        // button.
        Play.Do("click UIController.btnBackHome objDailyGift", "click UIController.openDailGift", "wait 0.5");
        Assert.False(gift.btnGet.activeSelf);
        Assert.True(gift.btnRecivec.activeSelf);
    }

    [Fact]
    public void DailyGiftOffersTheDaysSkippedThisWeekByVideo()
    {
        Play.NewPlayer();
        DateTime today = DateTime.Today, seen = today.AddDays(-2);
        // Maps DayOfWeek, where Sunday is 0, to a Monday-first 1..7: Wednesday gives (3 + 6) % 7 +
        // 1 = 3 and Sunday gives (0 + 6) % 7 + 1 = 7.
        int day = ((int)today.DayOfWeek + 6) % 7 + 1;
        // The last visit is written two days back in dd/MM/yyyy, with the check-in flag set.
        PlayerPrefs.SetString("LASTDAY_DAYGIFT", seen.ToString("dd/MM/yyyy"));
        PlayerPrefs.SetInt("CHECKIN_DAYGIFT", 1);
        Play.Do("click UIController.openDailGift", "wait 0.5");

        // The last day seen, left unclaimed, and the day skipped since; a new week starts at Monday.
        for (int d = Math.Max(day - 2, 1); d < day; d++)
        {
            // On a Wednesday (day 3) this checks DAY_1 and DAY_2; on a Tuesday it checks only
            // DAY_1, since Sunday belongs to the week before.
            Assert.Equal(1, Play.Int("DAY_" + d));
        }
        Assert.Equal(1, Play.Int("CHECKIN_DAYGIFT"));
        // A Monday has no earlier day in its week, so the video part is skipped.
        if (day == 1)
        {
            return;
        }
        var gift = Play.Get<DailyGiftController>();
        // onSelected takes a 0-based slot, so day - 2 is yesterday, whose key is DAY_(day - 1); on
        // a Wednesday slot 1 maps to DAY_2.
        gift.onSelected(day - 2);
        Assert.True(gift.btnWatchVideo.activeSelf);
        int gold = Play.Int("GOLD"), peas = Play.Int("PEACE_GREEN");
        Play.Do("click DialogController.watchVideo GIFT");
        // The gift video clears yesterday's marker and pays a reward.
        Assert.Equal(0, Play.Int("DAY_" + (day - 1)));
        Assert.True(Play.Int("GOLD") > gold || Play.Int("PEACE_GREEN") > peas);
    }

    [Fact]
    public void DailyGiftOfAPastDayByVideoLeavesTodaysToClaim()
    {
        // A Monday has no past day in its week; a zone where today is another day gives one.
        string tz = Environment.GetEnvironmentVariable("TZ");
        if (DateTime.Today.DayOfWeek == DayOfWeek.Monday)
        {
            // Etc/GMT+12 is UTC-12 and Etc/GMT-14 is UTC+14, the sign being inverted; if UTC+14 is
            // already Monday, UTC-12 is 26 hours behind it and so not Monday, otherwise UTC+14
            // itself is not Monday.
            Environment.SetEnvironmentVariable("TZ", DateTime.UtcNow.AddHours(14).DayOfWeek == DayOfWeek.Monday ? "Etc/GMT+12" : "Etc/GMT-14");
            // Clearing the cached zone data makes DateTime.Today read the new TZ.
            TimeZoneInfo.ClearCachedData();
        }
        try
        {
            Play.NewPlayer();
            // Yesterday is set as the last visit, so it is a skipped day that can be taken by
            // video.
            PlayerPrefs.SetString("LASTDAY_DAYGIFT", DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy"));
            PlayerPrefs.SetInt("CHECKIN_DAYGIFT", 1);
            Play.Do("click UIController.openDailGift", "wait 0.5");
            var gift = Play.Get<DailyGiftController>();
            // dayInWeek - 2 selects yesterday's slot and dayInWeek - 1 today's, the same offsets
            // as in the previous test; yesterday is taken by video first.
            Play.Do("click DailyGiftController.onSelected " + (gift.dayInWeek - 2), "click DialogController.watchVideo GIFT");
            Play.Do("click DailyGiftController.onSelected " + (gift.dayInWeek - 1));
            // Today's get button is still shown and the check-in flag is still 1, so the video did
            // not use up today's claim.
            Assert.True(gift.btnGet.activeSelf);
            Assert.Equal(1, Play.Int("CHECKIN_DAYGIFT"));
        }
        finally
        {
            // The old TZ, null if it was unset, is put back and the cache cleared again, so later
            // tests use the machine's zone.
            Environment.SetEnvironmentVariable("TZ", tz);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void DailyGiftWithNoNetworkShowsTheNetworkDialogAfterTheWait()
    {
        Play.NewPlayer();
        // Set before the panel opens; the 11-second wait lets the panel's wait run out before the
        // checks.
        Environment.SetEnvironmentVariable("UNITY_OFFLINE", "1");
        try
        {
            Play.Do("click UIController.openDailGift", "wait 11");
        }
        finally
        {
            // Cleared in finally so a failing command does not leave the variable set for later
            // tests.
            Environment.SetEnvironmentVariable("UNITY_OFFLINE", null);
        }
        var gift = Play.Get<DailyGiftController>();
        // After the wait the loading object is hidden and the no-network dialog is shown.
        Assert.False(gift.objLoading.activeSelf);
        Assert.True(gift.notNetworkDialog.activeSelf);
    }
}

public class LuckyWheelTests
{
    [Fact]
    public void SpinNeedsASpinThenPaysTheSliceUnderThePointer()
    {
        Play.NewPlayer();
        // With no spins, the first spin only shows the not-enough-spins dialog.
        Play.Do("wait 1", "click UIController.openLuckyWheel", "click VQMMController.spin");
        Assert.True(Play.Get<DialogController>().dialogNotEnoughtSpin.activeSelf);

        // The lucky-wheel video grants one spin.
        Play.Do("click DialogController.watchVideo LUCKY_WHEEL");
        Assert.Equal(1, Play.Int("SPIN"));
        int gold = Play.Int("GOLD");
        // The second spin click during the turn must not spend another spin, since SPIN ends at 0;
        // the 5-second wait lets the wheel stop.
        Play.Do("click VQMMController.spin", "click VQMMController.spin", "wait 5");

        var wheel = Play.Get<VQMMController>();
        // The slice nearest the pointer's target is the one the wheel stopped on, and its name is
        // the gold it pays.
        Vector3 pointer = wheel.target.transform.position;
        Transform under = null;
        foreach (Transform slice in wheel.wheel)
        {
            if (under == null || Vector3.Distance(slice.position, pointer) < Vector3.Distance(under.position, pointer))
            {
                under = slice;
            }
        }
        Assert.Equal(gold + int.Parse(under.name), Play.Int("GOLD"));
        Assert.Equal(0, Play.Int("SPIN"));
        // One turn counts once toward ROTATE_LUCKY_WHEEL and once toward DAY_SPIN_10.
        Assert.Equal(1, Play.Int("ROTATE_LUCKY_WHEEL"));
        Assert.Equal(1, Play.Int("DAY_SPIN_10"));
        Assert.True(Play.Get<DialogController>().dialogRewardLuckyWheel.activeSelf);
    }
}

public class SettingsTests
{
    [Fact]
    public void MusicSavedOffTurnsOnAtTheFirstTapAfterARestart()
    {
        Play.NewPlayer();
        // Music, sound and vibrate are each tapped once from their defaults, which saves OFF.
        Play.Do("wait 1", "click SettingController.clickMuci", "click SettingController.clickSound", "click SettingController.clickVibrate");
        Assert.Equal("OFF", Play.Str("CONTROL_MUSIC"));
        Assert.Equal("OFF", Play.Str("CONTROL_SOUND"));
        Assert.Equal("OFF", Play.Str("CONTROL_VIBRATE"));

        // After the restart the stored OFF must be read, so one tap turns each of them ON.
        Play.Restart();
        Play.Do("click SettingController.clickMuci", "click SettingController.clickSound", "click SettingController.clickVibrate");
        Assert.Equal("ON", Play.Str("CONTROL_MUSIC"));
        Assert.Equal("ON", Play.Str("CONTROL_SOUND"));
        Assert.Equal("ON", Play.Str("CONTROL_VIBRATE"));
    }

    [Fact]
    public void SettingsOpenAtTheFirstTapBackFromAnotherPanel()
    {
        Play.NewPlayer();
        // Opening missions and going back first must not leave the settings button needing an
        // extra tap.
        Play.Do("wait 1", "click UIController.openMission", "click UIController.btnBackHome objMission", "click SettingController.clickSetting");
        var settings = Play.Get<SettingController>();
        // isClick and the animator's "open" state show that the menu opened on that single tap.
        Assert.True(settings.isClick);
        Assert.Equal("open", settings.animatorSetting.currentState);
    }
}

/*
 * Covers the shop screens: the hero-form carousel and its unlocks, skill upgrades, the coin tabs
 * and purchase buttons, the loss dialog, and the free-gold and unlock-all buttons. Tests click
 * through Play.Do and then compare texts and saved prefs with the prices those numbers imply. A
 * new player starts with 2000 gold and form 1 owned. OpenForms opens the shop and waits for the
 * form boxes, and Skill fetches a skill row by its object name.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static TransformController OpenForms()
    {
        // The first wait lets the scene start, and the half second after opening lets the boxes
        // settle before TransformController is read.
        Play.Do("wait 1", "click UIController.openShop", "wait 0.5");
        return Play.Get<TransformController>();
    }

    [Fact]
    public void TheMiddleBoxShowsTheNextFormOfTheChosenHero()
    {
        Play.NewPlayer();
        var tc = OpenForms();
        // The middle box shows the form after the owned one, so a new player sees SSJ2_SGK at
        // 2,000.
        Assert.Equal("SSJ2_SGK", tc.nameHero);
        Assert.Equal("6560", tc.txtHp.text);
        Assert.Equal("1000", tc.txtKi.text);
        // Power and price use thousands separators; hp and ki do not.
        Assert.Equal("48,000", tc.txtPower.text);
        Assert.Equal("2,000", tc.txtPrice.text);
        Assert.True(tc.btnUnlock.activeSelf);

        // nextContent moves the carousel one box, and the one-second wait lets it settle.
        Play.Do("click ListPositionCtrl.nextContent", "wait 1");
        Assert.Equal("SSJ3_SGK", tc.nameHero);
        Assert.Equal("4,000", tc.txtPrice.text);

        // Choosing a hero puts the boxes back, the next form in the middle.
        Play.Do("click TransformController.selectTypeHero VEGETA", "wait 0.5");
        Assert.Equal("SSJ2_VGT", tc.nameHero);
        Assert.Equal("7872", tc.txtHp.text);
        Assert.Equal("2,400", tc.txtPrice.text);

        // lastContent moves one box back from the middle, to form 1, which is free and has no
        // unlock button.
        Play.Do("click TransformController.selectTypeHero SONGOKU", "click ListPositionCtrl.lastContent", "wait 1");
        Assert.Equal("SSJ1_SGK", tc.nameHero);
        Assert.Equal("FREE", tc.txtPrice.text);
        Assert.False(tc.btnUnlock.activeSelf);
    }

    [Fact]
    public void BuyingTheNextFormPaysItsPriceAndOpensAdvanceMode()
    {
        Play.NewPlayer();
        var tc = OpenForms();
        Play.Do("click UIController.playAdvance");
        // Before the second form is bought, advance mode only shows an alert.
        Assert.True(Play.Get<DialogController>().dialogAlertAdvance.activeSelf);

        Play.Do("click TransformController.unlockHero", "click TransformController.confirmUnlock", "wait 0.5");
        // The required gold reads the 2,000 price, which takes a new player's gold from 2000 to 0.
        Assert.Equal("2,000", tc.txtRequiredGold.text);
        Assert.Equal(0, Play.Int("GOLD"));
        Assert.Equal(2, Play.Int("NUMBER_SSJ_SONGOKU"));
        Assert.Equal(1, Play.Int("COLLECT_SSJ2"));
        Assert.True(tc.unlockSuccessDialog.activeSelf);
        // The success text names the hero KOKU and the new level 2.
        Assert.Equal("Unlock KOKU Level 2 success", tc.textUnlockSuccess.text);

        Play.Do("click UIController.playAdvance");
        // With the form bought, advance mode starts: gameMode is true and the play object shows.
        Assert.True(GameSave.gameMode);
        Assert.True(Play.Get<UIController>().objPlay.activeSelf);
    }

    [Fact]
    public void TooLittleGoldLeavesTheFormAndShowsNotEnough()
    {
        Play.NewPlayer();
        // 1999 is one below the 2,000 price.
        PlayerPrefs.SetInt("GOLD", 1999);
        var tc = OpenForms();
        Play.Do("click TransformController.unlockHero", "click TransformController.confirmUnlock", "wait 0.5");
        Assert.True(tc.notEnoughtGoldDialog.activeSelf);
        Assert.False(tc.unlockSuccessDialog.activeSelf);
        Assert.Equal(1999, Play.Int("GOLD"));
        Assert.Equal(1, Play.Int("NUMBER_SSJ_SONGOKU"));
    }

    [Fact]
    public void SkippingAFormAsksForTheOneBefore()
    {
        Play.NewPlayer();
        var tc = OpenForms();
        Play.Do("click ListPositionCtrl.nextContent", "wait 1");
        // One step right puts form 3 in the middle, while only form 1 is owned.
        Assert.Equal(3, tc.id);
        // Confirming without unlockHero still checks the order, so form 2 is asked for and nothing
        // is charged.
        Play.Do("click TransformController.confirmUnlock", "wait 0.5");
        Assert.True(tc.pleaseDialog.activeSelf);
        Assert.Equal("Please unlock KOKU Level 2 first !", tc.txtPleaseDialog.text);
        Assert.Equal(2000, Play.Int("GOLD"));
        Assert.Equal(1, Play.Int("NUMBER_SSJ_SONGOKU"));
    }

    [Fact]
    public void TheHighestFormCanBeBoughtAndShows()
    {
        Play.NewPlayer();
        // With 19 owned, the middle box is form 20, and 3,000,000 gold covers its price.
        PlayerPrefs.SetInt("NUMBER_SSJ_SONGOKU", 19);
        PlayerPrefs.SetInt("GOLD", 3000000);
        var tc = OpenForms();
        Assert.Equal(20, tc.id);
        Play.Do("click TransformController.confirmUnlock", "wait 0.5");
        Assert.Equal(20, Play.Int("NUMBER_SSJ_SONGOKU"));
        // The top form costs 2,000,000, leaving 1,000,000.
        Assert.Equal(1000000, Play.Int("GOLD"));
        Assert.True(tc.unlockSuccessDialog.activeSelf);

        Play.Restart();
        // After the restart the profile shows the saved form count and that form's hp.
        Play.Do("click UIController.openShop", "wait 0.5", "click UIController.openProfile");
        var profile = Play.Get<ProfileController>();
        Assert.Equal("20", profile.txtSSJ.text);
        Assert.Equal("70000", profile.txtHP.text);

        // The backup reads the same player; its post goes to a closed local port.
        Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", "http://127.0.0.1:9");
        try
        {
            // The save only has to complete within the wait; nothing after it is checked.
            Play.Do("click DataHelper.save", "wait 1");
        }
        finally
        {
            // Cleared in finally so later tests do not see the variable.
            Environment.SetEnvironmentVariable("UNITY_WEB_REDIRECT", null);
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so the skill tab must be open before this is
    /// called.
    /// </summary>
    static SkillUI Skill(int n) => GameObject.Find("SKILL " + n).GetComponent<SkillUI>();

    [Fact]
    public void SkillUpgradePaysPriceTimesTheNextLevel()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openSkill");
        var skill = Skill(1);
        // The cost is 500 times the next level: level 1 costs 500 (2000 to 1500) and level 2 costs
        // 1000 (1500 to 500).
        Play.Do("click SkillUI.upgrade");
        Assert.Equal(1500, Play.Int("GOLD"));
        Assert.Equal(1, GameSave.getLevelSkill("SKILL 1"));
        Assert.True(Play.Get<DialogController>().upgradeSkillSucess.activeSelf);
        // The top bar's gold text is refreshed at once.
        Assert.Equal("1500", Play.Get<Top>().txtGold.text);

        Play.Do("click SkillUI.upgrade");
        Assert.Equal(500, Play.Int("GOLD"));
        Assert.Equal(2, GameSave.getLevelSkill("SKILL 1"));
        // Level 3 would cost 3 × 500 = 1500, shown as -1500.
        Assert.Equal("-1500", skill.txtNeedGold.text);
    }

    [Fact]
    public void SkillRowShowsTheSavedLevelAfterARestart()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openSkill", "click SkillUI.upgrade");
        Play.Restart();
        Play.Do("click UIController.openSkill");
        // After a restart the upgraded-level label is shown with the saved level.
        Assert.True(Skill(1).txtLvSkillUpgraded.gameObject.activeSelf);
        Assert.Equal("1", Skill(1).txtLvSkillUpgraded.text);
    }

    [Fact]
    public void SkillUpgradeIsRefusedWithoutGoldOrTheForm()
    {
        Play.NewPlayer();
        PlayerPrefs.SetInt("GOLD", 499);
        Play.Do("wait 1", "click UIController.openSkill");
        // Called directly on the row; 499 is one short of the 500 for the first level.
        Skill(1).upgrade();
        Assert.True(Play.Get<DialogController>().notEnoughtGoldDialogUpgrade.activeSelf);

        // Skill 3 needs hero level 4, which a new player lacks, so UpgradeSkillController shows
        // its own dialog.
        Skill(3).upgrade();
        var usc = Play.Get<UpgradeSkillController>();
        Assert.True(usc.dialogPleaseUnlock.activeSelf);
        Assert.Equal("Please unlock hero level 4 before upgrade this skill", usc.txtPleaseUnlock.text);
        // The printed output so far is read and dropped.
        Play.Printed();
        Assert.Equal(499, Play.Int("GOLD"));
        // Neither refusal charged gold or raised a level.
        Assert.Equal(0, GameSave.getLevelSkill("SKILL 1") + GameSave.getLevelSkill("SKILL 3"));
    }

    [Fact]
    public void SkillAcceptPaysTheShownCostOnlyWhenTheGoldCoversIt()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openSkill");
        // accept charges the shown cost: 2000 down to 750 means 1250 for skill 2's first level.
        Skill(2).accept();
        Assert.Equal(750, Play.Int("GOLD"));
        Assert.Equal(1, GameSave.getLevelSkill("SKILL 2"));

        // The next cost is more than the 750 left, so the second accept is refused and nothing
        // changes.
        Skill(2).accept();
        Assert.True(Play.Get<DialogController>().notEnoughtGoldDialogUpgrade.activeSelf);
        Assert.Equal(750, Play.Int("GOLD"));
        Assert.Equal(1, GameSave.getLevelSkill("SKILL 2"));
    }

    [Fact]
    public void CoinTabsSwitchAndScroll()
    {
        Play.NewPlayer();
        // click 2 selects the third tab.
        Play.Do("wait 1", "click UIController.openCoin", "click CoinController.click 2");
        var coin = Play.Get<CoinController>();
        // Only the chosen tab's group and highlight sprite are shown, and its label turns white.
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(coin.groups, g => g.activeSelf));
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(coin.btn_spr, b => b.gameObject.activeSelf));
        Assert.Equal(Color.white, coin.btn_txt[2].color);

        Play.Do("click CoinController.next", "wait 0.5");
        // next slides the content to x = 350, and two previews step back 350 each, to -350,
        // compared to one decimal.
        Assert.Equal(350, coin._content.localPosition.x, 1);
        Play.Do("click CoinController.preview", "wait 0.5", "click CoinController.preview", "wait 0.5");
        Assert.Equal(-350, coin._content.localPosition.x, 1);
    }

    [Fact]
    public void PurchaseButtonsGrantTheirGoodsAndTopShowsTheGold()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openCoin", "click Purchaser.BuyConsumable4");
        // BuyConsumable4 adds 150,000 to the starting 2000.
        Assert.Equal(152000, Play.Int("GOLD"));
        Assert.Equal("152000", Play.Get<Top>().txtGold.text);
        Assert.True(Play.Get<DialogController>().dialogPurchaser.activeSelf);

        Play.Do("click Purchaser.BuyVipPackage");
        // The VIP package adds 80,000 more.
        Assert.Equal(232000, Play.Int("GOLD"));
        Assert.Equal("232000", Play.Get<Top>().txtGold.text);

        int beans = Play.Int("PEACE_GREEN");
        Play.Do("click Purchaser.BuyBean999");
        // BuyBean999 adds 200 beans, and the popup states the new total.
        Assert.Equal(beans + 200, Play.Int("PEACE_GREEN"));
        Assert.Contains("You have " + (beans + 200) + " beans.", Play.Get<GeneralPopup>().txtContent.text);
    }

    [Fact]
    public void FirstPackIsTheBuyDownLevelPerkUntilRegisteredAsIAP()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.openCoin", "click Purchaser.BuyConsumable1");
        // Before IAP is registered, the first pack grants the keep-level perk instead of gold, so
        // gold stays 2000.
        Assert.Equal(1, Play.Int("NOTDOWNLEVEL"));
        // The purchase date is stored as day/month/year with no zero padding.
        Assert.Equal(DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year, Play.Str("TIME_BUY_DOWN_LEVEL"));
        Assert.True(Play.Get<DialogController>().dialogBuyDownLevelSuccess.activeSelf);
        Assert.Equal(2000, Play.Int("GOLD"));

        Play.Do("click Purchaser.register IAP", "click Purchaser.BuyConsumable1");
        // Once IAP is registered, the same button adds 6,000 gold.
        Assert.Equal(8000, Play.Int("GOLD"));
        Assert.Equal("8000", Play.Get<Top>().txtGold.text);
    }

    [Fact]
    public void RestorePurchasesSaysItIsNotSupportedHere()
    {
        Play.NewPlayer();
        string printed = Play.Do("wait 1", "click UIController.openCoin", "click Purchaser.RestorePurchases");
        // The output must contain the not-supported message.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", printed);
    }

    [Fact]
    public void EverySeventhLossOffersToKeepTheLevel()
    {
        Play.NewPlayer();
        Play.Do("wait 1");
        var dialog = Play.Get<DialogController>().dialogBuyDownLevel;
        // The dialog is checked before each loss, so it stays hidden through six losses and must
        // show after the seventh.
        for (int i = 1; i <= 7; i++)
        {
            Assert.False(dialog.activeSelf);
            // Each loss opens the lose screen, waits 0.2 s and returns to the normal screen.
            Play.Do("click UIController.openLose", "wait 0.2", "click UIController.openNormal");
        }
        Assert.True(dialog.activeSelf);
        // Accepting the offer sets NOTDOWNLEVEL.
        Play.Do("click UIController.buyDownLevel");
        Assert.Equal(1, Play.Int("NOTDOWNLEVEL"));
    }

    [Fact]
    public void GetFreeAddsTenMillionAndUnlockAllOpensEveryLevel()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "click UIController.getFree", "click UIController.unlockAll");
        // 2000 + 10,000,000 = 10,002,000, also shown in the top bar.
        Assert.Equal(10002000, Play.Int("GOLD"));
        Assert.Equal("10002000", Play.Get<Top>().txtGold.text);
        // unlockAll stores YES for both MAX_LEVEL and DONE_TUT_PLAY.
        Assert.Equal("YES", Play.Str("MAX_LEVEL"));
        Assert.Equal("YES", Play.Str("DONE_TUT_PLAY"));
    }
}

/*
 * Tests the startup path and the menu screens. Each test starts a new player in a scene, clicks
 * buttons by their handler names, then reads saved prefs, UI text and printed output. The loading
 * test steps the engine one frame at a time and gathers every loading label until the scene
 * becomes the menu. It then checks that the first-game gift is given once and not again after a
 * restart. The other tests cover single menu actions, the tutorial scene, and the prompts that
 * depend on saved counts and form.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingFillsItsBarThenTheMenuGivesTheFirstGameGiftOnce()
    {
        Play.NewPlayer("loading");
        var seen = new HashSet<string>();
        // Runs for at most 90 frames and stops once the scene leaves loading; the label is read
        // before each step, so the 50% frame is caught.
        for (int i = 0; i < 90 && Engine.CurrentScene == "loading"; i++)
        {
            seen.Add(Play.Get<LoadScene>().txtLoading.text);
            Engine.Step(Engine.FrameTime);
        }
        Assert.Equal("menu", Engine.CurrentScene);
        Assert.Contains("Loading 50%", seen);

        Play.Do("wait 0.5");
        // The gift sets SONGOKU as the hero at form 1 with 2000 gold, opens its dialog and shows
        // the new gold in the top bar.
        Assert.Equal("SONGOKU", Play.Str("TYPEHERO"));
        Assert.Equal(1, Play.Int("NUMBER_SSJ_SONGOKU"));
        Assert.Equal(2000, Play.Int("GOLD"));
        Assert.True(Play.Get<DialogController>().dialogGiftFirstGame.activeSelf);
        Assert.Equal("2000", Play.Get<Top>().txtGold.text);

        // After a restart the gold is still 2000 and the dialog stays shut, so the gift was not
        // given twice.
        Play.Restart();
        Assert.Equal(2000, Play.Int("GOLD"));
        Assert.False(Play.Get<DialogController>().dialogGiftFirstGame.activeSelf);
    }

    [Fact]
    public void CoinPanelGoesBackToThePanelItWasOpenedFrom()
    {
        Play.NewPlayer();
        var ui = Play.Get<UIController>();
        // The coin panel is opened from the mission panel and replaces it, so back must return to
        // the mission panel.
        Play.Do("wait 1", "click UIController.openMission", "click UIController.openCoin_Hanlder");
        Assert.True(ui.objCoin.activeSelf);
        Assert.False(ui.objMission.activeSelf);
        Play.Do("click UIController.backCoint");
        Assert.False(ui.objCoin.activeSelf);
        Assert.True(ui.objMission.activeSelf);

        // When the coin panel is opened from home instead, back returns to home with its child
        // shown.
        Play.Do("click UIController.openCoin", "click UIController.backCoint");
        Assert.True(ui.objHome.activeSelf && ui.objChild.activeSelf);
    }

    [Fact]
    public void NameIsSavedAndAnEmptyOneRefused()
    {
        Play.NewPlayer();
        var setName = Play.Get<SetNameController>();
        // With the field still empty, setName shows the error and saves nothing.
        Play.Do("wait 1", "click SetNameController.setName");
        Assert.True(setName.objError.activeSelf);
        Assert.Equal("", Play.Str("NAMEPLAYER"));

        setName.ipfName.text = "Bob";
        Play.Do("click SetNameController.setName");
        Assert.Equal("Bob", Play.Str("NAMEPLAYER"));
        Assert.Equal("YES", Play.Str("DONE_TUT_SETNAME"));
    }

    [Fact]
    public void ProfileShowsTheFormGoldAndResults()
    {
        Play.NewPlayer();
        // The counts are saved before the profile opens so it reads them; HP is compared with the
        // saved player's hp.
        PlayerPrefs.SetInt("WIN", 3);
        PlayerPrefs.SetInt("LOSE", 2);
        Play.Do("wait 1", "click UIController.openProfile");
        var profile = Play.Get<ProfileController>();
        Assert.Equal("1", profile.txtSSJ.text);
        Assert.Equal(Play.Int("GOLD").ToString(), profile.txtGold.text);
        Assert.Equal("3", profile.txtWin.text);
        Assert.Equal("2", profile.txtLose.text);
        Assert.Equal(GameSave.getPlayer().hp.ToString(), profile.txtHP.text);
    }

    [Fact]
    public void EveryFifthGameShowsTheNewGameDialog()
    {
        Play.NewPlayer();
        // With the count at 4, opening the win screen makes the fifth game, which shows the
        // dialog.
        PlayerPrefs.SetInt("NUM_NEWGAME", 4);
        Play.Do("wait 1", "click UIController.openWin");
        Assert.True(Play.Get<DialogController>().dialogNewGame.activeSelf);
    }

    [Fact]
    public void KeyCWritesAScreenshot()
    {
        Play.NewPlayer();
        // The helper logs once the file exists at its path.
        Assert.Contains("Doneeee", Play.Do("wait 1", "key C", "wait 1"));
    }

    [Fact]
    public void LevelEditorSavesTheClickedImages()
    {
        Play.NewPlayer("leveleditor");
        var editor = Play.Get<LevelEditor>();
        editor.field.text = "7";
        // A and C are clicked, then saved under Lv_ plus the field's number, each image followed
        // by a bar.
        Play.Do("click LevelEditor.click A", "click LevelEditor.click C", "click LevelEditor.saveData");
        Assert.Contains("A|C|", Play.Str("Lv_7"));
    }
}

public class TutorialSceneTests
{
    [Fact]
    public void TutorialAttacksSpendManaAndMoveTheBar()
    {
        Play.NewPlayer();
        // The scene switches to tutorial after 1 s, and one more second lets the tutorial hero
        // start.
        Play.Do("wait 1", "scene tutorial", "wait 1");
        var hero = Play.Get<PlayerNPCTutorial>();
        Assert.Equal("Hero", hero.tag);
        Play.Do("click PlayerNPCTutorial.attack_kamejoko", "wait 1.1");
        Assert.True(hero.mana < hero.mana_Start);
        Assert.True(hero.imgManaPlayer.fillAmount < 1);
    }

    [Fact]
    public void EachTutorialTransformGoesUpOneForm()
    {
        Play.NewPlayer();
        Play.Do("wait 1", "scene tutorial", "wait 1");
        var hero = Play.Get<PlayerNPCTutorial>();
        // Two transforms, each given 5 s, end at form 2, and hp_Start then matches the SSJ2_SGK
        // player's hp.
        Play.Do("click PlayerNPCTutorial.attack_ssj", "wait 5", "click PlayerNPCTutorial.attack_ssj", "wait 5");
        Assert.Equal(2, hero.numSSJ);
        Assert.Equal(GameSave.getPlayerWithName("SSJ2_SGK").hp, hero.hp_Start);
    }
}

public class TutorialStepTests
{
    [Fact]
    public void AdvancePromptShowsOnceFromFormTwoAndPausesTouchUntilPlay()
    {
        Play.NewPlayer();
        var tut = Play.Get<TutorialController>();
        // At form 1 the advance prompt stays hidden; from form 2 it shows, is marked done and
        // pauses touch until playTouch.
        Play.Do("wait 1", "click TutorialController.showObjAdvance1");
        Assert.False(tut.objAdvance1.activeSelf);

        PlayerPrefs.SetInt("NUMBER_SSJ_SONGOKU", 2);
        Play.Do("click TutorialController.showObjAdvance1");
        Assert.True(tut.objAdvance1.activeSelf);
        Assert.Equal("YES", Play.Str("DONE_TUT_ADVANCE"));
        Assert.True(GameSave.isPauseTouch);
        Play.Do("click TutorialController.playTouch");
        Assert.False(GameSave.isPauseTouch);
    }

    [Fact]
    public void RateThanksCountsAndOpensTheStore()
    {
        Play.NewPlayer();
        // Rate's printed output is checked for the store address it opens; after one click
        // NUM_DONE_RATE reads 2.
        string printed = Play.Do("wait 1", "click RateController.Rate");
        Assert.Contains("OpenURL: market://details?id=", printed);
        Assert.Equal("YES", Play.Str("CLICK_RATE"));
        Assert.Equal(2, Play.Int("NUM_DONE_RATE"));
    }
}

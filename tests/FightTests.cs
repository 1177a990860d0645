/*
 * Plays matches through Play's scripted clicks and waits: winning, losing, pausing, the tutorial,
 * Super Saiyan forms, items bought with gold or videos, advance mode and skill upgrades. Fight
 * takes the player from the home screen to a started match. Shoot taps the basic shot until
 * GameSave.endGame is set. Restart writes prefs and restarts the game so that it loads with them,
 * which is why tests call Play.NewPlayer first and Restart after it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>From the home screen to the first moment of play: the level picker selects the
    /// saved level, the ready screen previews it, then the countdown.</summary>
    internal static GUIINGAME Fight(bool advance = false)
    {
        // The 3.5 s wait lets the level picker reach the ready screen before it is checked.
        Play.Do(advance ? "click UIController.playAdvance" : "click UIController.playNormal", "wait 3.5");
        Assert.True(UIController.ins.objReady.activeSelf);
        Play.Do("click ReadyController.play", "wait 6");
        // After the 6 s countdown wait, this allows up to ten more half-second steps, so a match
        // must start within 11 s of play.
        for (int i = 0; i < 10 && !GameController.isStartGame; i++)
        {
            Play.Do("wait 0.5");
        }
        Assert.True(GameController.isStartGame);
        return GUIINGAME.ins;
    }

    /// <summary>Taps the basic shot until the match is decided or the taps run out.</summary>
    static void Shoot(int taps)
    {
        // The loop stops at endGame, so no tap lands after the match is decided.
        for (int i = 0; i < taps && !GameSave.endGame; i++)
        {
            Play.Do("click GUIINGAME.handler_Skill_Default", "wait 0.3");
        }
    }

    internal static void Restart(params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        // Saves before Play.Restart so the restarted game reads the new values.
        PlayerPrefs.Save();
        Play.Restart();
    }

    /// <summary>
    /// The enemy under test is the one in GameController.instance.enemy.
    /// </summary>
    static Enemy FirstEnemy() => GameController.instance.enemy.GetComponent<Enemy>();

    [Fact]
    public void LastKillWinsGoldAndTheNextLevel()
    {
        Play.NewPlayer();
        int gold = Play.Int("GOLD");
        var gui = Fight();
        var enemy = FirstEnemy();
        int mana = gui.hero.mana;

        Play.Do("click GUIINGAME.handler_Skill_Default", "wait 0.8");
        Assert.True(gui.hero.mana < mana);
        // One basic shot takes exactly skill 0's damage. For example, 1000 starting HP and 40
        // damage leave 960.
        Assert.Equal(enemy.hp_Start - gui.hero.LIST_INFO_SKILL[0].damage, enemy.hp);
        Play.Do("wait 0.5");
        Assert.True(gui.img_hp_enemy.fillAmount < 1);

        Shoot(15);
        Assert.True(GameSave.endGame);
        Play.Do("wait 5");
        Assert.True(UIController.ins.objVictory.activeSelf);
        Assert.False(UIController.ins.objMainPlay.activeSelf);
        // A win pays 200 on top of the gold earned during the match, and the normal level rises
        // from 1 to 2.
        Assert.Equal(gold + 200 + GameSave.totalGoldEarn, Play.Int("GOLD"));
        Assert.Equal(2, Play.Int("GOKU_LEVEL_PLAY_NORMAL"));
        Assert.Equal(1, Play.Int("WIN"));
    }

    [Fact]
    public void HerosDeathLosesGoldAndDropsALevel()
    {
        Play.NewPlayer();
        Restart(("GOKU_LEVEL_PLAY_NORMAL", 3));
        int gold = Play.Int("GOLD");
        var gui = Fight();
        Assert.Equal("Lv 3", gui.txtLevel.text);

        // The enemy's shots take the hero's HP; a low start keeps the match short.
        gui.hero.hp = 60;
        // Waits at most 60 half-second steps, that is 30 s of game time, for the lose screen.
        for (int i = 0; i < 60 && !UIController.ins.objLose.activeSelf; i++)
        {
            Play.Do("wait 0.5");
        }
        Assert.Equal(0, gui.hero.hp);
        Assert.True(UIController.ins.objLose.activeSelf);
        // A loss pays 100 plus the match's gold and drops the level from 3 to 2.
        Assert.Equal(gold + 100 + GameSave.totalGoldEarn, Play.Int("GOLD"));
        Assert.Equal(2, Play.Int("GOKU_LEVEL_PLAY_NORMAL"));
    }

    [Fact]
    public void NotDownLevelBoughtKeepsTheLevelLostAt()
    {
        Play.NewPlayer();
        Restart(("GOKU_LEVEL_PLAY_NORMAL", 3));
        Fight();
        // Going home from the pause panel loses the match, and the lose screen is up after 6 s.
        Play.Do("click GUIINGAME.pauseGame", "click GUIINGAME.btnHome", "wait 6");
        Assert.True(UIController.ins.objLose.activeSelf);
        Play.Do("click UIController.buyDownLevel");
        // After buyDownLevel, the next match is still at level 3 and the pref stays 3.
        Assert.Equal("Lv 3", Fight().txtLevel.text);
        Assert.Equal(3, Play.Int("GOKU_LEVEL_PLAY_NORMAL"));
    }

    [Fact]
    public void PauseStopsTimeAndHomeOrReplayLeaveTheFight()
    {
        Play.NewPlayer();
        var gui = Fight();
        Play.Do("click GUIINGAME.pauseGame");
        Assert.True(gui.objPauseGame.activeSelf);
        float now = Time.time;
        Vector3 at = GameController.instance.enemy.transform.position;
        Play.Do("wait 2");
        // With timeScale at 0, two seconds of waiting leave Time.time and the enemy's position
        // unchanged.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(now, Time.time);
        Assert.Equal(at, GameController.instance.enemy.transform.position);

        Play.Do("click GUIINGAME.playGame", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Time.time > now);

        // Home from the pause panel gives the match up: the hero falls, as in a lost match.
        Play.Do("click GUIINGAME.pauseGame", "click GUIINGAME.btnHome", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, gui.hero.hp);
        Assert.True(GameSave.endGame);

        // Replay after the give-up goes back to the home screen rather than to a new match.
        Play.Do("click GUIINGAME.replayGame", "wait 0.5");
        Assert.True(UIController.ins.objHome.activeSelf);
        Assert.False(UIController.ins.objMainPlay.activeSelf);
    }

    [Fact]
    public void HeroEnabledAgainKeepsOneIconPerSkill()
    {
        Play.NewPlayer();
        var hero = Fight().hero;
        // Disabling and re-enabling the hero must not add a second icon for each skill. The count
        // must equal the number of skills.
        hero.gameObject.SetActive(false);
        hero.gameObject.SetActive(true);
        Play.Do("wait 2");
        Assert.Equal(hero.LIST_INFO_SKILL.Length, hero.listImgSkillHero.Count);
    }

    [Fact]
    public void TutorialStepThenSuperSaiyanUpToTheBoughtForm()
    {
        Play.NewPlayer();
        // Form 3 is bought, so five taps on the Super Saiyan button stop at level 3.
        Restart(("NUMBER_SSJ_SONGOKU", 3));
        var gui = Fight();
        Play.Do("click GUIINGAME.callTutTapHeare", "wait 1");
        Assert.True(gui.step_SSJ.activeSelf && gui.maskTutorial.activeSelf);
        // The tutorial step pauses the game, and returnPlay resumes it after DONE_TUT_SSJ is
        // stored.
        Assert.Equal(0, Time.timeScale);
        Play.Do("click GUIINGAME.doneTutorial DONE_TUT_SSJ", "click GUIINGAME.returnPlay");
        Assert.Equal("YES", Play.Str("DONE_TUT_SSJ"));
        Assert.Equal(1, Time.timeScale);

        for (int i = 0; i < 5; i++)
        {
            Play.Do("click GUIINGAME.hanlder_Skill_SSJJ", "wait 0.1");
        }
        Assert.Equal(3, gui.totalLevel);
        Assert.Equal("Lv 3", gui.txtSSJ.text);
    }

    [Fact]
    public void PeaAndArmourComeFromStockThenForRisingGold()
    {
        Play.NewPlayer();
        int gold = Play.Int("GOLD");
        var gui = Fight();
        Assert.Equal(1, Play.Int("PEACE_GREEN"));
        Assert.Equal(1, Play.Int("ARMOR"));

        // Lowering HP first lets the pea's full heal show as a return to hp_Start.
        gui.hero.hp = 100;
        Play.Do("click GUIINGAME.use_peace_green", "wait 0.1");
        Assert.Equal(0, Play.Int("PEACE_GREEN"));
        Assert.Equal(gold, Play.Int("GOLD"));
        Assert.Equal(gui.hero.hp_Start, gui.hero.hp);
        // With the free pea spent, the next two cost 500 and then 600, 1100 in all.
        Play.Do("click GUIINGAME.use_peace_green", "click GUIINGAME.use_peace_green");
        Assert.Equal(gold - 500 - 600, Play.Int("GOLD"));

        Play.Do("click GUIINGAME.use_armor");
        Assert.Equal(0, Play.Int("ARMOR"));
        Assert.True(gui.hero.isProtect);
        Play.Do("click GUIINGAME.use_armor");
        // After the free armour, the next costs 500, so the total is 1100 + 500 = 1600.
        Assert.Equal(gold - 1100 - 500, Play.Int("GOLD"));
        Assert.Equal("- 500", gui.txtShowAnimArmor.text);
        Assert.False(gui.objAskDialog.activeSelf);
    }

    [Fact]
    public void AFailedGoldPurchaseKeepsThePrice()
    {
        Play.NewPlayer();
        // No gold and no stock, so each use first opens the ask dialog.
        Restart(("GOLD", 0), ("PEACE_GREEN", 0), ("ARMOR", 0));
        var gui = Fight();
        foreach (var use in new[] { "use_peace_green", "use_armor" })
        {
            Play.Do("click GUIINGAME." + use);
            Assert.True(gui.objAskDialog.activeSelf);
            gui.objAskDialog.SetActive(false);
            // The dialog was hidden by hand, so setTimeScale1 resumes the paused game.
            Play.Do("click GUIINGAME.setTimeScale1");
            PlayerPrefs.SetInt("GOLD", 500);
            Play.Do("click GUIINGAME." + use);
            // Exactly 500 gold buys the item and leaves 0, which shows the failed try did not
            // raise the price.
            Assert.Equal(0, Play.Int("GOLD"));
        }
        Assert.True(gui.hero.isProtect);
    }

    [Fact]
    public void AStarPickedUpAsItsTimeRunsOutCanBePickedUpNextTime()
    {
        Play.NewPlayer();
        var hero = Fight().hero;
        // Builds a star by hand and keeps it inactive while building, so that SetActive(true) in
        // the loop starts each round afresh. It gets the PearlStar tag, a body with no gravity, a
        // collider, a renderer, an animator, seven empty sprites and a gauge target.
        var star = new GameObject("star") { tag = "PearlStar" };
        star.SetActive(false);
        star.AddComponent<Rigidbody2D>().gravityScale = 0;
        star.AddComponent<CircleCollider2D>();
        star.AddComponent<SpriteRenderer>();
        star.AddComponent<Animator>();
        var pear = star.AddComponent<PearStar>();
        pear.listSpites = Enumerable.Repeat<Sprite>(null, 7).ToList();
        pear.target = new GameObject("gauge");
        // Each time the star meets the hero just before its six-second timeout.
        for (int i = 1; i <= 2; i++)
        {
            // At (30, 30) the star is away from the hero, and the 5.9 s wait ends just short of
            // its six seconds.
            star.transform.position = new Vector3(30, 30, 0);
            star.SetActive(true);
            Play.Do("wait 5.9");
            star.transform.position = hero.transform.position;
            Play.Do("wait 0.5");
            // The count is 1 after the first round and 2 after the second. The star caught at the
            // end of its time can still be caught again.
            Assert.Equal(i, GameSave.numPearlStar);
        }
    }

    [Fact]
    public void VideoRewardThenTheOfferRestsForTheCoolDown()
    {
        Play.NewPlayer();
        Restart(("GOLD", 0), ("PEACE_GREEN", 0), ("ARMOR", 0));
        var gui = Fight();
        // Each entry gives the button to press, its stock pref and the mask that covers the video
        // offer during its rest.
        foreach (var (use, key, mask) in new[] { ("use_peace_green", "PEACE_GREEN", gui.fillVideosPeace), ("use_armor", "ARMOR", gui.fillVideosArmor) })
        {
            Play.Do("click GUIINGAME." + use);
            Assert.True(gui.objAskDialog.activeSelf);
            Assert.Equal(0, Time.timeScale);
            // Accepting the video opens the reward dialog. getReward then adds one item and sets
            // timeScale back to 1.
            Play.Do("click GUIINGAME.accpetWatchVideo");
            Assert.True(gui.objRewardDialog.activeSelf);
            gui.objAskDialog.SetActive(false);
            gui.objRewardDialog.SetActive(false);
            Play.Do("click GUIINGAME.getReward");
            Assert.Equal(1, Play.Int(key));
            Assert.Equal(1, Time.timeScale);
            Assert.True(mask.gameObject.activeSelf);

            // Spent from stock, then the offer stays closed while the mask fills down.
            Play.Do("wait 1", "click GUIINGAME." + use, "click GUIINGAME." + use);
            Assert.Equal(0, Play.Int(key));
            Assert.False(gui.objAskDialog.activeSelf);
            Assert.True(gui.objNetworkReady.activeSelf);
            gui.objNetworkReady.SetActive(false);
            // The mask is gone 9.5 s later, about 10.5 s after the reward, and the offer can be
            // asked for again.
            Play.Do("click GUIINGAME.setTimeScale1", "wait 9.5");
            Assert.False(mask.gameObject.activeSelf);
            Play.Do("click GUIINGAME." + use);
            Assert.True(gui.objAskDialog.activeSelf);
            gui.objAskDialog.SetActive(false);
            Play.Do("click GUIINGAME.setTimeScale1");
        }
    }

    [Fact]
    public void AdvanceNeedsFormTwoThenFightsTwoEnemiesAtOnce()
    {
        Play.NewPlayer();
        // Advance mode without form 2 shows an alert and opens neither the play nor the ready
        // screen.
        Play.Do("click UIController.playAdvance", "wait 2");
        Assert.True(Play.Get<DialogController>().dialogAlertAdvance.activeSelf);
        Assert.False(UIController.ins.objPlay.activeSelf || UIController.ins.objReady.activeSelf);

        Restart(("NUMBER_SSJ_SONGOKU", 2));
        var gui = Fight(advance: true);
        var ctrl = GameController.instance;
        // The first advance level sends KANEMBAR and BEERUS together, and the single-enemy panel
        // stays hidden.
        Assert.Equal(new[] { "KANEMBAR", "BEERUS" }, ctrl.listEnemy);
        Assert.True(ctrl.enemy.activeSelf && ctrl.enemy1.activeSelf);
        Assert.False(gui.UI_Enemy.activeSelf);

        Shoot(40);
        Assert.True(GameSave.endGame);
        Play.Do("wait 5");
        Assert.True(UIController.ins.objVictory.activeSelf);
        // An advance win raises only the advance level; the normal level stays at 1.
        Assert.Equal(2, Play.Int("GOKU_LEVEL_PLAY_ADVANCE"));
        Assert.Equal(1, Play.Int("GOKU_LEVEL_PLAY_NORMAL"));
    }

    [Fact]
    public void KamehamehaBetweenAdvanceRoundsFiresWithNoEnemyLeft()
    {
        Play.NewPlayer();
        // Advance level 19 lines up four enemies. A huge HP keeps the hero alive through both
        // fights.
        Restart(("NUMBER_SSJ_SONGOKU", 2), ("GOKU_LEVEL_PLAY_ADVANCE", 19));
        var gui = Fight(advance: true);
        var ctrl = GameController.instance;
        Assert.Equal(4, ctrl.listEnemy.Count);
        gui.hero.hp = gui.hero.hp_Start = 100000000;
        // One of the pair falls, then the other some seconds later; the next pair comes 4 s after.
        foreach (var (foe, left, wait) in new[] { (ctrl.enemy, 3, "wait 4"), (ctrl.enemy1, 2, "wait 2.1") })
        {
            // Setting the foe's HP to 1 means one hit removes it. Shooting continues until the
            // list falls to 3, and then to 2.
            foe.GetComponent<Enemy>().hp = 1;
            for (int i = 0; i < 60 && ctrl.listEnemy.Count > left; i++)
            {
                Play.Do("click GUIINGAME.handler_Skill_Default", "wait 0.3");
            }
            Play.Do(wait);
        }
        // Between rounds, neither enemy slot holds an enemy.
        Assert.True(ctrl.enemy == null && ctrl.enemy1 == null);
        // Mana is refilled so the beam can be fired at once.
        gui.hero.mana = gui.hero.mana_Start;
        // With no enemy the beam aims at the far point; the engine would throw reading a destroyed
        // enemy's place, which its stand-in still gives.
        Play.Do("click GUIINGAME.hanlder_Skill_Kamejoko", "wait 1.5");
        Assert.True(gui.hero._skill_kamejoko_2.activeSelf);
        Assert.Equal(new Vector3(15, 0, 0), gui.hero.targetKamejoko.transform.position);
    }

    [Fact]
    public void SkillUpgradeRaisesTheBasicShotsDamage()
    {
        Play.NewPlayer();
        var gui = Fight();
        int plain = gui.hero.LIST_INFO_SKILL[0].damage;

        // Restart with no prefs leaves the match and returns home for the upgrade.
        Restart();
        Play.Do("click UIController.openSkill", "click SkillUI.upgrade");
        Assert.Equal(1, GameSave.getLevelSkill("SKILL 1"));
        gui = Fight();
        var enemy = FirstEnemy();
        Play.Do("click GUIINGAME.handler_Skill_Default", "wait 0.8");
        // Level 1 adds 5 percent, rounded. For example, a base damage of 40 becomes 40 + 2 = 42.
        Assert.Equal(plain + Mathf.RoundToInt(plain * 0.05f), enemy.hp_Start - enemy.hp);
    }

    [Fact]
    public void ShotReflectedByArmourIsAHeroShotAgainAfterItsReset()
    {
        Play.NewPlayer();
        var gui = Fight();
        var enemy = FirstEnemy();
        // Waits up to 30 s of game time for the enemy's armour to show.
        for (int i = 0; i < 60 && !enemy.objProtect.activeSelf; i++)
        {
            Play.Do("wait 0.5");
        }
        Skill back = null;
        // Taps every sixth 0.05 s step, that is every 0.3 s, until one of the hero's shots comes
        // back reflected.
        for (int i = 0; i < 60 && back == null; i++)
        {
            if (i % 6 == 0)
            {
                Play.Do("click GUIINGAME.handler_Skill_Default");
            }
            Play.Do("wait 0.05");
            back = gui.hero.list_skill_default.Select(s => s.GetComponent<Skill>()).FirstOrDefault(s => s.isReturn);
        }
        Assert.NotNull(back);
        // A reflected shot is tagged skill_return and leaves the enemy's HP untouched.
        Assert.Equal("skill_return", back.tag);
        Assert.Equal(enemy.hp_Start, enemy.hp);

        // Once the shot deactivates, it must be reset to an ordinary hero shot.
        for (int i = 0; i < 60 && back.gameObject.activeSelf; i++)
        {
            Play.Do("wait 0.1");
        }
        Assert.False(back.gameObject.activeSelf);
        Assert.False(back.isReturn);
        Assert.Equal("skill_hero", back.tag);
    }

    [Fact]
    public void VegetasHpRisesFormByForm()
    {
        Play.NewPlayer();
        PlayerPrefs.SetString("TYPEHERO", DEFINE.VEGETA);
        Restart();
        var profile = Play.Get<ProfileController>();
        // Forms 3, 4 and 5 are set in turn. Opening coin and then profile shows the HP for each.
        var hp = new[] { 3, 4, 5 }.Select(n =>
        {
            PlayerPrefs.SetInt("NUMBER_SSJ_VEGETA", n);
            Play.Do("click UIController.openCoin", "click UIController.openProfile");
            return int.Parse(profile.txtHP.text);
        }).ToArray();
        // On failure, the message lists the three HP values.
        Assert.True(hp[0] < hp[1] && hp[1] < hp[2], string.Join(" ", hp));
    }

    [Fact]
    public void VictoryKeepsTheDoubleGoldButtonWhileAVideoIsReady()
    {
        Play.NewPlayer();
        // Opening the win screen and then running checkReady must leave the double-gold button
        // shown.
        Play.Do("click UIController.openWin", "click Win.checkReady");
        Assert.True(Play.Get<Win>().btnX2.activeSelf);
    }

    [Fact]
    public void LoseScreenAtTheLastFormPaysItsGold()
    {
        Play.NewPlayer();
        // At form 20, the lose screen still pays 100, and its label shows that amount.
        Restart(("NUMBER_SSJ_SONGOKU", 20));
        int gold = Play.Int("GOLD");
        Play.Do("click UIController.openLose");
        Assert.True(UIController.ins.objLose.activeSelf);
        Assert.Equal(gold + 100, Play.Int("GOLD"));
        Assert.Equal("100", Play.Get<Lose>().txtBonusGold.text);
    }
}

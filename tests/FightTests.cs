using System;
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>From the home screen to the first frame of play: the level picker, the ready
    /// screen, the countdown.</summary>
    static GUIINGAME Fight(bool advance = false)
    {
        Log($"first {Play.Str("ISFIRST")} step {GameSave.doneStepHero} hero {GameSave.getTypeHero()} shop {UIController.ins.objTransform.activeSelf}");
        Log(Play.Do(advance ? "click UIController.playAdvance" : "click UIController.playNormal"));
        for (int i = 0; i < 8; i++) { Play.Do("wait 0.5"); Log($"{i} play {UIController.ins.objPlay.activeSelf} ready {UIController.ins.objReady.activeSelf} res {GameSave.resultGame} ts {Time.timeScale}"); }
        Assert.True(Play.Get<ReadyController>().isActiveAndEnabled);
        Play.Do("click ReadyController.play", "wait 6");
        Assert.True(GameController.isStartGame);
        return GUIINGAME.ins;
    }

    /// <summary>Taps the basic shot until the match ends or the taps run out.</summary>
    static void Shoot(int taps)
    {
        for (int i = 0; i < taps && !GameSave.endGame; i++)
        {
            Play.Do("click GUIINGAME.handler_Skill_Default", "wait 0.3");
        }
    }

    static void Log(string s) => System.IO.File.AppendAllText("/tmp/scratch/log", s + "\n");

    [Fact]
    public void Scratch()
    {
        Play.NewPlayer();
        var gui = Fight();
        var hero = gui.hero;
        var enemy = GameController.instance.enemy.GetComponent<Enemy>();
        for (int i = 0; i < 60 && !enemy.objProtect.activeSelf; i++) Play.Do("wait 0.5");
        Log($"protect {enemy.objProtect.activeSelf} t {Time.time} enemy {enemy.hp} hero {hero.hp}");
        for (int i = 0; i < 100; i++)
        {
            if (i % 6 == 0) Play.Do("click GUIINGAME.handler_Skill_Default");
            Play.Do("wait 0.05");
            foreach (var g in hero.list_skill_default) { var sk = g.GetComponent<Skill>(); if (sk.isReturn || g.tag != "skill_hero") Log($"{i} {g.name} {g.tag} ret {sk.isReturn} act {g.activeSelf} x {g.transform.position.x} tgt {sk.target} hero {hero.hp} prot {enemy.objProtect.activeSelf}"); }
        }
        Log($"enemy {enemy.hp} hero {hero.hp}");
        foreach (var g in hero.list_skill_default) Log($"{g.tag} {g.GetComponent<Skill>().isReturn}");
    }
}

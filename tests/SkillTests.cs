/*
 * Tests the skill objects used in fights in two ways: by playing a real fight through scripted
 * clicks and waits, or by building one skill component by hand and switching it on. Fight gives a
 * fresh player at a chosen level and form, and Armour polls until the enemy's protection object
 * reaches the wanted state. For the hand-built tests, Make fills public fields by reflection while
 * the object is still inactive. Child adds the parts each skill expects, so every value is in
 * place before the object is enabled. Each test then checks active state, hp or timing fields
 * after fixed waits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    /// <summary>From the home screen, at the saved level and form, to the first moment of play.</summary>
    static GUIINGAME Fight(int level, int form = 1)
    {
        Play.NewPlayer();
        // Both tutorials are marked done, so their prompts cannot open during the fight; this
        // comes after NewPlayer, which starts the player afresh.
        PlayerPrefs.SetString("DONE_TUT_SSJ", "YES");
        PlayerPrefs.SetString("DONE_TUT_KAIOKEN", "YES");
        // The level and form are saved under these keys before the restart, so Fight(6) plays
        // level 6 in form 1.
        FightTests.Restart(("GOKU_LEVEL_PLAY_NORMAL", level), ("NUMBER_SSJ_SONGOKU", form));
        return FightTests.Fight();
    }

    /// <summary>Waits until the enemy's armour is up (want true) or down again.</summary>
    static void Armour(Enemy enemy, bool want)
    {
        // Polls in 0.1 s waits for at most 300 rounds, about 30 s of game time; if the state never
        // comes, the Assert after the loop fails the test.
        for (int i = 0; i < 300 && enemy.objProtect.activeSelf != want; i++)
        {
            Play.Do("wait 0.1");
        }
        Assert.Equal(want, enemy.objProtect.activeSelf);
    }

    /// <summary>A hidden object with the component, its fields set by name as a prefab holds them.</summary>
    static T Make<T>(string name, params (string field, object value)[] fields) where T : Component
    {
        // The object starts inactive, so Awake and OnEnable do not run until the caller enables
        // it, after every field below is set.
        var go = new GameObject(name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            // A field name that does not exist gives null from GetField, so this call throws and
            // the test fails at setup.
            typeof(T).GetField(field).SetValue(c, value);
        }
        return c;
    }

    static GameObject Child(GameObject parent, string name, bool on = true)
    {
        var go = new GameObject(name);
        // With worldPositionStays false, the child keeps its local position at the parent's
        // origin; when on is false it stays hidden while the parent runs.
        go.transform.SetParent(parent.transform, false);
        go.SetActive(on);
        return go;
    }

    [Fact]
    public void HeroBeamThatHitOnceStillEndsOnItsTimeoutLater()
    {
        var gui = Fight(6);
        var enemy = GameController.instance.enemy.GetComponent<Enemy>();
        var beam = gui.hero._skill_kamejoko_2;
        // After 3 s the first beam has hit the open enemy, lowering hp below hp_Start, and has
        // been put away.
        Play.Do("click GUIINGAME.hanlder_Skill_Kamejoko", "wait 3");
        Assert.True(enemy.hp < enemy.hp_Start);
        Assert.False(beam.activeSelf);

        // Under the armour the beam hits nothing, so its 2.5 s timeout puts it away.
        Armour(enemy, true);
        Play.Do("click GUIINGAME.hanlder_Skill_Kamejoko", "wait 1.5");
        // At 1.5 s the beam is still out; the extra 2.7 s makes 4.2 s, well past 2.5 s, so the
        // beam must have started its timer again after the earlier hit.
        Assert.True(beam.activeSelf);
        Play.Do("wait 2.7");
        Assert.False(beam.activeSelf);
    }

    [Fact]
    public void DelayedHomingShotTakesTheTimeFactorOnceOverItsReuses()
    {
        var gui = Fight(1, 4);
        for (int i = 0; i < 5; i++)
        {
            // Five clicks of the SSJJ button, 0.1 s apart, come before the shot objects are
            // collected.
            Play.Do("click GUIINGAME.hanlder_Skill_SSJJ", "wait 0.1");
        }
        var enemy = GameController.instance.enemy.GetComponent<Enemy>();
        // The components are collected once, so the last check covers every pooled object,
        // whichever shot it flew as.
        var shots = gui.hero.list_skill_kaioken.Select(o => o.GetComponent<Skill>()).ToList();
        // Two shots under each of two armour spells, so the first shot's object flies again.
        for (int spell = 0; spell < 2; spell++)
        {
            Armour(enemy, true);
            // Two KaioKen clicks, 0.6 s apart, for each armour spell.
            Play.Do("click GUIINGAME.hanlder_Skill_KaioKen", "wait 0.6", "click GUIINGAME.hanlder_Skill_KaioKen", "wait 0.1");
            Armour(enemy, false);
        }
        // Unchanged hp shows that every shot met the armour and none reached the enemy.
        Assert.Equal(enemy.hp_Start, enemy.hp);
        // After four launches over two spells, each shot must still hold a 0.8 s delay and a 3.2 s
        // life.
        Assert.All(shots, s => Assert.Equal((0.8f, 3.2f), (s.timeDelay, s.timeAlive)));
    }

    [Fact]
    public void DelayedShotWithoutAReadyObjectGoesBackToItsPool()
    {
        Play.NewPlayer();
        var pool = new GameObject("pool");
        // A delayed shot with a 0.5 s delay, whose listChild is empty, so no ready object exists
        // for it to launch.
        var shot = Make<Skill>("shot", ("timeDelay", 0.5f), ("isDelay", true), ("timeAlive", 1f), ("scaleParent", 1f),
            ("_parent", pool.transform), ("listChild", new List<GameObject>()));
        // Zero gravity keeps the body from falling during the wait.
        shot.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        shot.gameObject.AddComponent<CircleCollider2D>();
        shot.thisTransform = shot.transform;
        shot.child = Child(shot.gameObject, "child");
        shot.gameObject.SetActive(true);
        Play.Do("wait 1.2");
        // By 1.2 s the shot must be inactive again and parented under pool.
        Assert.False(shot.gameObject.activeSelf);
        Assert.Same(pool.transform, shot.transform.parent);
    }

    [Fact]
    public void PortalTurnsOffItsOwnColliderAtTheThirdCatch()
    {
        Play.NewPlayer();
        var portal = Make<Skill3Janembar>("portal", ("listGO", new List<GameObject>()), ("listReady", new List<GameObject>()));
        portal.coll = portal.gameObject.AddComponent<BoxCollider2D>();
        portal._parent = new GameObject("pool").transform;
        portal.objPortParent = Child(portal.gameObject, "port", false);
        portal.gameObject.SetActive(true);
        // Three enemy skills are placed at the portal's position with their own colliders, so they
        // overlap its box.
        var caught = Enumerable.Range(0, 3).Select(i =>
        {
            var s = new GameObject("skill" + i) { tag = "skill_enemy" };
            s.transform.position = portal.transform.position;
            return s.AddComponent<CircleCollider2D>();
        }).ToList();
        // One short wait lets physics report the overlaps; the portal's box ends up off, while the
        // caught skills keep theirs.
        Play.Do("wait 0.05");
        Assert.False(portal.coll.enabled);
        Assert.All(caught, c => Assert.True(c.enabled));

        // Turning the portal off and on must enable its collider again; it is left inactive
        // afterwards.
        portal.gameObject.SetActive(false);
        portal.gameObject.SetActive(true);
        Assert.True(portal.coll.enabled);
        portal.gameObject.SetActive(false);
    }

    [Fact]
    public void EnemyBeamThatHitOnceStillEndsOnItsTimeoutLater()
    {
        Play.NewPlayer();
        var beam = Make<SkillKamejokoEnemy>("beam", ("timeAlive", 2f), ("listScaler", new List<ParticleScaler>()));
        var go = beam.gameObject;
        beam._parent = new GameObject("pool").transform;
        beam.child = Child(go, "child");
        beam.child2 = Child(go, "child2");
        beam.effectEnd = Child(go, "end", false);
        beam.vongXoayHut = Child(go, "vong");
        beam._line = Child(go, "line").AddComponent<LineRenderer>();
        // The mover starts inactive and holds the beam's start and end points.
        var mover = Child(go, "mover", false);
        beam.magicBeam = mover.AddComponent<MagicBeamScript>();
        beam.magicBeam.beamStart = Child(mover, "start");
        beam.magicBeam.beamEnd = Child(mover, "end");

        go.SetActive(true);
        Play.Do("wait 0.5");
        // The hero's hit of the beam's circle.
        SkillKamejokoEnemy.ins.collision();
        // The total of 0.5 s plus 1.2 s is 1.7 s, under the 2 s life, and by then the beam must be
        // put away.
        Play.Do("wait 1.2");
        Assert.False(go.activeSelf);

        // The second run has no hit, and 2.2 s passes the 2 s life, so the timeout alone must put
        // the beam away again.
        go.SetActive(true);
        Play.Do("wait 2.2");
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void EffectsStartAgainFromTheirBeginningOnEachEnable()
    {
        Play.NewPlayer();
        // The trail widens from zero each time.
        var trail = Make<setWidthTrail>("trail");
        trail._ren = trail.gameObject.AddComponent<TrailRenderer>();
        trail.gameObject.SetActive(true);
        Play.Do("wait 1");
        // After 1 s the width multiplier has reached at least 6; after a re-enable and 0.1 s it is
        // under 2, so it started again from zero.
        Assert.True(trail._ren.widthMultiplier >= 6);
        trail.gameObject.SetActive(false);
        trail.gameObject.SetActive(true);
        Play.Do("wait 0.1");
        Assert.True(trail._ren.widthMultiplier < 2);

        // The scaling waits its delay.
        var grow = Make<ScaleSkill>("grow", ("timeDelay", 1f), ("scaleTo", 2f));
        grow.gameObject.SetActive(true);
        Play.Do("wait 0.5");
        // At 0.5 s, half the 1 s delay, the scale is still 1; by 1.5 s it has begun to grow toward
        // 2.
        Assert.Equal(1f, grow.transform.localScale.x);
        Play.Do("wait 1");
        Assert.True(grow.transform.localScale.x > 1);

        // The giant's ports and lasers are off when it ends, so they wait for their time again.
        var giant = Make<SkillGiantKing>("giant", ("timeAlive", 3f), ("parent", new GameObject("pool").transform));
        giant.listPort = new List<GameObject> { Child(giant.gameObject, "port", false) };
        giant.listLaser = new List<GameObject> { Child(giant.gameObject, "laser", false) };
        giant.gameObject.SetActive(true);
        Play.Do("wait 2");
        // At 2 s both the port and the laser are on; at 3 s the 3 s life has ended and the giant
        // is inactive.
        Assert.True(giant.listPort[0].activeSelf && giant.listLaser[0].activeSelf);
        Play.Do("wait 1");
        Assert.False(giant.gameObject.activeSelf);
        giant.gameObject.SetActive(true);
        Play.Do("wait 0.5");
        // At 0.5 s into the second run both are still off, so the first run did not leave them on.
        Assert.False(giant.listPort[0].activeSelf || giant.listLaser[0].activeSelf);
    }
}

// The host's scenes: each is built in code, as the Unity editor would have laid it out. Only the
// fields that must point at a specific object (the panels UIController switches, rows the code
// indexes, child Texts the code reads) are wired here; the engine's generic filler fills the rest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Maps each scene name to its builder; Program's first argument and the "menu" that Loading
    /// puts in nameScene must match one of these four names.
    /// </summary>
    public static void Register()
    {
        foreach (var (name, build) in new (string, Action)[] { ("loading", Loading), ("menu", Menu), ("leveleditor", LevelEditorScene), ("tutorial", Tutorial) })
        {
            Engine.RegisterScene(name, build);
        }
    }

    // ---- helpers ----

    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        if (tag != null)
        {
            g.tag = tag;
        }
        // Objects start active, so only active false needs a call; shots and the loading bar use
        // it to begin hidden.
        if (!active)
        {
            g.SetActive(false);
        }
        return g;
    }

    /// <summary>
    /// Makes a fresh child object on each call, so the loop in LevelEditorScene gives six sibling
    /// Images named A to F.
    /// </summary>
    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Reaches the generic AddComponent&lt;T&gt;() for a type known only at run time;
    /// Type.EmptyTypes picks the overload with no parameters.
    /// </summary>
    static Component Add(GameObject g, Type t)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(g, null);
    }

    // Sets a serialized field by name, private and inherited ones included.
    static void Set(object o, string field, object v)
    {
        // Walks from the runtime type up its bases with DeclaredOnly, so each level is searched
        // once and a field declared lower down wins over a base field of the same name; if no
        // level has it, the exception names the runtime type.
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                f.SetValue(o, v);
                return;
            }
        }
        throw new MissingFieldException(o.GetType().Name, field);
    }

    static List<T> Rows<T>(int n, Func<int, T> make)
    {
        // Calls make with 0 to n-1 in order; Rows(3, ...) in Fighter gives kaioken_0, kaioken_1
        // and kaioken_2.
        return Enumerable.Range(0, n).Select(make).ToList();
    }

    static List<T> Assets<T>(string name, int n) where T : UnityEngine.Object
    {
        // Loads name0 to name(n-1), so Assets<Sprite>("x", 2) asks for x0 and x1.
        return Rows(n, i => Resources.Load<T>(name + i));
    }

    static Text Txt(GameObject parent, string name)
    {
        return Add<Text>(parent, name);
    }

    // ---- loading ----

    static void Loading()
    {
        var canvas = Go("Canvas");
        var ls = Add<LoadScene>(canvas, "LoadScene");
        ls.nameScene = "menu";
        ls.isDelay = true;
        ls.LoadingBar = Add<Image>(canvas, "LoadingBar", false);
        ls.txtLoading = Txt(canvas, "txtLoading");
    }

    // ---- level editor and tutorial: scenes of their own that nothing in src/ names ----

    static void LevelEditorScene()
    {
        var canvas = Go("Canvas");
        var le = Add<LevelEditor>(canvas, "LevelEditor");
        le.field = Add<InputField>(canvas, "InputField");
        foreach (var n in new[] { "A", "B", "C", "D", "E", "F" })
        {
            Add<Image>(canvas, n);
        }
    }

    static void Tutorial()
    {
        Camera();
        var canvas = Go("Canvas");
        // Hero stands at x -5 and Enemy at x 5, each with its own health and mana Images on the
        // shared canvas.
        Fighter<PlayerNPCTutorial>("Hero", "Hero", -5, Add<Image>(canvas, "imgHpPlayer"), Add<Image>(canvas, "imgManaPlayer"));
        Fighter<EnemyTutorial>("Enemy", "Enemy", 5, Add<Image>(canvas, "imgHpEnemy"), Add<Image>(canvas, "imgManaEnemy"));
        // The target sits at x 5, where the enemy stands.
        Go("_target_kamejoko").transform.position = new Vector3(5, 0, 0);
    }

    /// <summary>
    /// The constraint lets one builder serve both sides, EnemyTutorial included, which must
    /// therefore be a PlayerNPCTutorial type.
    /// </summary>
    static void Fighter<T>(string name, string tag, float x, Image hp, Image mana) where T : PlayerNPCTutorial
    {
        var g = Go(name, null, true, tag);
        g.transform.position = new Vector3(x, 0, 0);
        var anim = g.AddComponent<Animator>();
        anim.entryState = "idle";
        g.AddComponent<BoxCollider2D>();
        var p = g.AddComponent<T>();
        p.namePlayer = "SSJ1_SGK";
        p.imgHpPlayer = hp;
        p.imgManaPlayer = mana;
        p.animator = anim;
        p.timeRecupMana = 1;
        // Five entries named SKILL 1 to SKILL 5, from i + 1.
        p.LIST_INFO_SKILL = Rows(5, i => new PlayerNPCTutorial.InfoSkill { nameSkill = "SKILL " + (i + 1) }).ToArray();
        // Every shot below is created inactive as a child of this object and also gets its
        // transform as _parent.
        var point = Go("pointSkill", g);
        p.pointSkill = point;
        // Both sides' shots carry a plain Skill, so both take Skill's own tag: a skill_enemy shot
        // must carry a SkillEnemy.
        Func<string, GameObject> shot = n =>
        {
            var s = Go(n, point, false, "skill_hero");
            s.AddComponent<Rigidbody2D>();
            s.AddComponent<CircleCollider2D>();
            var sk = s.AddComponent<Skill>();
            sk.thisTransform = s.transform;
            sk._parent = point.transform;
            sk.scaleParent = 1;
            // Hero shots fly toward +x and Enemy shots toward -x, each toward the other fighter.
            sk.speed = tag == "Hero" ? 10 : -10;
            sk.timeAlive = 2;
            return s;
        };
        // 15 default shots, 7 many-skill shots and 3 kaioken shots, each a separate inactive
        // object.
        p.list_skill_default = Rows(15, i => shot("skill_default_" + i));
        p._list_many_skill = Rows(7, i => shot("many_skill_" + i));
        p.list_skill_kaioken = Rows(3, i => shot("kaioken_" + i));
        p._skill_dragon = shot("dragon");
        p._skill_kamejoko_2 = Prefabs.Kamejoko(g, out _);
        p.listChangeSpites = new List<ChangeSprites>();
    }

    static void Camera()
    {
        // Tagged MainCamera, the tag Unity's Camera.main looks for.
        Go("Main Camera", null, true, "MainCamera").AddComponent<UnityEngine.Camera>();
    }
}

// Host part (stand-in for the editor's prefab assets): builds the hero and enemy prefabs that
// GameController loads with Resources.Load(namePath + hero type / enemy name), each enemy's blank
// picture under AvatarEnemy/ (ReadyController and GUIINGAME pick them by name), and the fight's
// scene markers (_target_* objects, pointMove) that PlayerNPC and Enemy find by name and tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Prefabs
{
    /// <summary>
    /// Scenes.Fight gives GameController this same prefix as its namePath, so a lookup of Path +
    /// name finds the prefab registered here.
    /// </summary>
    public const string Path = "Prefabs/";
    /// <summary>
    /// DeclaredOnly limits each lookup to the members of a single class, which is why Set and Fill
    /// walk up the base types themselves.
    /// </summary>
    const BindingFlags BF = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Fill leaves fields with these names null even when they are serialized and still empty.
    /// </summary>
    static readonly string[] Keep = { "objDisable", "objEnable", "dameobjEnable", "isArmor20", "objReadyAttack", "objTarget" };

    public static void Register()
    {
        Engine.Build(() =>
        {
            // Each hero type and each entry of ENEMYDEFINE.NAMES is built once and registered
            // under Path plus its name.
            foreach (var h in new[] { DEFINE.SONGOKU, DEFINE.VEGETA }) Resources.RegisterPrefab(Path + h, Hero(h));
            foreach (var n in ENEMYDEFINE.NAMES) Resources.RegisterPrefab(Path + n, Enemy(n));
            foreach (var n in ENEMYDEFINE.NAMES) Resources.Register("AvatarEnemy/" + n, Resources.Blank(typeof(Sprite), n));
        });
    }

    /// <summary>Scene objects of the fight (on objMainPlay, at the origin): the targets that the
    /// hero's and enemies' skills aim at, and the pointMove points the enemies wander between.</summary>
    public static void Fight(GameObject p)
    {
        // The four aim targets all sit at (6, 0) relative to p.
        foreach (var n in new[] { "_target_kamejoko", "_target_kaioken", "_target_manySkill", "_target_kamejoko_Enemy" }) Go(n, p, 6, 0);
        // target_skill3 sits at p's origin, and its child _target_skill3 sits 10 units above it
        // with a 0.3 radius circle collider.
        Add<CircleCollider2D>(Go("_target_skill3", Go("target_skill3", p), 0, 10), "radius", .3f);
        var pm = Go("pointMove", p, tag: "pointMove");
        // The x values are 2.5 + (i % 3) × 1.5, giving 2.5, 4 and 5.5 twice over; the first three
        // points have y = -2 and the last three y = 0.5, so for example point4 is at (4, 0.5).
        for (int i = 0; i < 6; i++) Go("point" + i, pm, 2.5f + i % 3 * 1.5f, i < 3 ? -2 : 0.5f);
    }

    static GameObject Hero(string type)
    {
        var h = Go(type, null, tag: "Hero");
        var ps = Go("pointSkill", h, 1, .5f);
        Add<BoxCollider2D>(h, "size", new Vector2(1.5f, 4));
        var def = Go("skill_default", h, 1, .5f);
        var kaio = Go("skill_kaioken", h, 1, .5f);
        var drag = Go("skill_dragon", h, 1, .5f);
        var k2 = Kamejoko(h, out var line);
        // Six inactive objects tagged multilskill, each with a DragonFight whose _parent is the
        // hero; the same array goes into both _list_many_skill and lstManySkillVegeta, so both
        // fields hold the same objects.
        var many = Enumerable.Range(0, 6).Select(i =>
        {
            var m = Go("many_skill", h, 3, 0, false, "multilskill");
            Add<CircleCollider2D>(m, "radius", .4f);
            Add<DragonFight>(m, "timeAlive", 2f, "_parent", h, "_trail", Add<TrailRenderer>(m), "_ren", Add<SpriteRenderer>(m));
            return m;
        }).ToArray();
        // Assets loads numbered names, so the hero's ColorController gets "skill0" to "skill20"
        // (21 sprites) and five of each other kind.
        var cc = Add<ColorController>(h, "listSpriteSkillNormal", Assets<Sprite>("skill", 21), "listMaterial", Assets<Material>("mat", 5),
            "listMaterialTrailRenderer", Assets<Material>("trail", 5), "listMaterialKamejoko", Assets<Material>("kame", 5), "listSpriteKaioKen", Assets<Sprite>("kaio", 5));
        // GameObject values are converted by Conv to each field's own type, and arrays become
        // lists where a field is a list. The pools hold 15 level 1 default shots, 3 level 3
        // kaioken shots with their delay and kaioken flags, and 2 level 3 dragon shots.
        Add<PlayerNPC>(h, "animator", Anim(h), "LIST_INFO_SKILL", Infos(), "pointSkill", ps, "_ren", Add<SpriteRenderer>(Go("ren", h)).gameObject,
            "list_skill_default", Many(15, _ => Shot("skill_default", def, 1, 14, 2, .3f)),
            "list_skill_kaioken", Many(3, _ => Shot("_skill_kaioken", kaio, 3, 12, 4, .5f, "isDelay", true, "timeDelay", 1f, "isKaioKen", true, "timeDisable", 1f)),
            "list_skill_dragon", Many(2, _ => Shot("dragon", drag, 3, 10, 3, 1f)),
            "_list_many_skill", many, "lstManySkillVegeta", many, "_skill_kamejoko_2", k2, "lineKamejoko", line,
            "_list_kamejoko_1", Many(2, _ => Go("kame_charge", h, 1, .5f, false)), "_list_kamejoko_1_1", Many(2, _ => Go("kame_charge_fx", h, on: false)),
            "_listAudioSSJ", Many(2, _ => Go("audio_ssj", h, on: false)), "_listHit", Many(3, _ => Go("hit", h, on: false)),
            "aura", Many(2, _ => Add<SpriteRenderer>(Go("aura", h))), "colorController", cc, "changeSorting", Add<ChangeSortingSprites>(Go("sorting", h)),
            "objChild", Go("body", h), "speed", 5f, "timeRecupMana", 1f, "timeArmor", 5, "timeDelaySkill1", .15f, "timeDelaySkill5", .8f);
        // Fill runs last and touches only fields that are still null, so every value set above is
        // kept.
        return Fill(h);
    }

    // The kamehameha: its charge point, the beam (MagicBeamScript) and the shot that flies along it.
    internal static GameObject Kamejoko(GameObject h, out LineRenderer line)
    {
        var kame = Go("kamejoko", h, 1.5f, .5f);
        var beam = Go("beam", kame, on: false);
        // The one LineRenderer made here is shared by SkillKamejoko._line and
        // MagicBeamScript.beam, and it is handed back through line for PlayerNPC.lineKamejoko.
        line = Add<LineRenderer>(Go("line", beam, on: false));
        var end = Go("circle_kamejoko", beam);
        Add<CircleCollider2D>(end, "radius", .8f);
        var vong = Go("vongXoayHut", kame);
        var k2 = Go("skill_kamejoko", kame, on: false);
        // listChild2 and vongXoayHut each hold the same object twice.
        Add<SkillKamejoko>(k2, "_parent", kame, "timeAlive", 2.5f, "speed", 14f, "child", Go("child", k2), "listChild2", new[] { beam, beam },
            "vongXoayHut", new[] { vong, vong }, "_line", line, "damage", 0,
            "magicBeam", Add<MagicBeamScript>(beam, "beamStart", Go("start", beam), "beamEnd", end, "beam", line.gameObject, "isBeamHero", true, "speed", .5f));
        // The inactive skill_kamejoko object is returned, not the kamejoko root.
        return k2;
    }

    static GameObject Enemy(string n)
    {
        var e = Go(n, null, tag: "Enemy");
        Add<BoxCollider2D>(e, "size", new Vector2(2, 4));
        // Each armor is inactive, tagged Armor, and has a 2.5 radius circle collider and an
        // ArmorEnemy; one goes to objProtect and the other to isArmor20.
        GameObject Armor(string a) { var g = Go(a, e, on: false, tag: "Armor"); Add<CircleCollider2D>(g, "radius", 2.5f); Add<ArmorEnemy>(g); return g; }
        // Pool puts an active "skillN" parent under the enemy, holding count inactive shots of the
        // same name tagged skill_enemy, each with no gravity, the enemy's name in lower case, and
        // target -1.
        GameObject[] Pool(int lv, int count, float speed)
        {
            var p = Go("skill" + lv, e);
            return Many(count, _ =>
            {
                var s = Go("skill" + lv, p, on: false, tag: "skill_enemy");
                Add<Rigidbody2D>(s, "gravityScale", 0f);
                Add<CircleCollider2D>(s, "radius", .4f);
                Add<SkillEnemy>(s, "nameSkillEnemy", n.ToLower(), "levelSkill", lv, "speed", speed, "target", -1, "timeAlive", 3f, "_parent", p, "child", Go("child", s));
                return s;
            });
        }
        // The pools hold three level 1 shots at speed 8, two level 2 shots at speed 10 and one
        // level 3 shot at speed 12. isBoss is true only for "OMEGA", and isSkill1Normal is false
        // only for "KANEMBAR".
        Add<Enemy>(e, "namePlayer", n, "animator", Anim(e), "LIST_INFO_SKILL", Infos(), "pointSkill", Go("pointSkill", e, -1.5f, .5f),
            "objProtect", Armor("armor"), "isArmor20", Armor("armor20"), "isBoss", n == "OMEGA", "objChild", Go("body", e),
            "listObjSkill1", Pool(1, 3, 8), "listObjSkill2", Pool(2, 2, 10), "listObjSkill3", Pool(3, 1, 12),
            "isSkill1Normal", n != "KANEMBAR", "isSkill2Normal", true, "isSkill3Normal", true,
            "percent_Skill2", .4f, "percent_Skill3", .7f, "timeMove", 2f, "speedMove", 2f,
            "timeDelaySkill1", .3f, "timeDelaySkill2", .5f, "timeDelaySkill3", .5f, "timeCallAction1", 2f, "timeCallAction2", 2.5f, "timeCallAction3", 3f);
        return Fill(e);
    }

    static GameObject Shot(string name, GameObject pool, int lv, float speed, float alive, float r, params object[] kv)
    {
        // Each shot starts inactive, tagged skill_hero, with a zero-gravity Rigidbody2D and a
        // circle collider of radius r; the first of its five hidden end objects doubles as
        // effectEnd.
        var s = Go(name, pool, on: false, tag: "skill_hero");
        Add<Rigidbody2D>(s, "gravityScale", 0f);
        Add<CircleCollider2D>(s, "radius", r);
        var ends = Many(5, i => Go("end" + i, s, on: false));
        var sk = Add<Skill>(s, "levelSkill", lv, "speed", speed, "timeAlive", alive, "scaleParent", 1f, "_parent", pool, "thisTransform", s,
            "isNullParentStart", true, "child", Go("child", s), "listChild", ends, "effectEnd", ends[0], "_sp", Add<SpriteRenderer>(s), "mateTrail", Add<TrailRenderer>(s));
        // objDisable gets a "ready" child only when extra pairs are given; otherwise it stays
        // null, and since it is in Keep, Fill also leaves it null.
        if (kv.Length > 0) Set(sk, kv.Concat(new object[] { "objDisable", Go("ready", s) }).ToArray());
        return s;
    }

    /// <summary>
    /// Five infos named "SKILL 1" to "SKILL 5", the same names that Scenes gives the skill rows and
    /// DataHelper.listNameSkill.
    /// </summary>
    static PlayerNPC.InfoSkill[] Infos() => Many(5, i => new PlayerNPC.InfoSkill { nameSkill = "SKILL " + (i + 1) });
    static T[] Many<T>(int n, Func<int, T> f) => Enumerable.Range(0, n).Select(f).ToArray();
    /// <summary>
    /// Names are the prefix plus an index from 0, so ("mat", 5) loads "mat0" to "mat4".
    /// </summary>
    static T[] Assets<T>(string n, int c) where T : UnityEngine.Object => Many(c, i => Resources.Load<T>(n + i));

    static Animator Anim(GameObject g)
    {
        var a = g.AddComponent<Animator>();
        Engine.SetEntryState(a, "idle");
        return a;
    }

    static GameObject Go(string name, GameObject parent, float x = 0, float y = 0, bool on = true, string tag = null)
    {
        var g = new GameObject(name);
        // Parenting with worldPositionStays false, followed by setting localPosition, places x and
        // y relative to the parent.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) g.tag = tag;
        // Activation comes last, after the tag is set, so an object made with on false never
        // becomes active here.
        g.SetActive(on);
        return g;
    }

    static T Add<T>(GameObject g, params object[] kv) where T : Component
    {
        var c = g.AddComponent<T>();
        Set(c, kv);
        return c;
    }

    /// <summary>Sets fields (private ones of base classes too) or properties by name; arrays become
    /// lists, GameObjects become their Transform or component where the field asks for one.</summary>
    static void Set(object o, params object[] kv)
    {
        // kv holds name and value pairs; an odd count makes the read of the last value go out of
        // range.
        for (int i = 0; i < kv.Length; i += 2)
        {
            string n = (string)kv[i];
            var t = o.GetType();
            while (t != null && t.GetField(n, BF) == null && t.GetProperty(n, BF) == null) t = t.BaseType;
            if (t == null) throw new MissingMemberException(o.GetType().Name, n);
            var f = t.GetField(n, BF);
            var p = t.GetProperty(n, BF);
            // When a class has both a field and a property of that name, the field is used.
            var ft = f?.FieldType ?? p.PropertyType;
            var v = Conv(kv[i + 1], ft);
            if (f != null) f.SetValue(o, v); else p.SetValue(o, v);
        }
    }

    static object Conv(object v, Type ft)
    {
        // A GameObject passed for a Transform field gives its transform, and for another component
        // type it gives GetComponent of that type.
        if (v is GameObject go && ft != typeof(GameObject)) return ft == typeof(Transform) ? go.transform : go.GetComponent(ft);
        if (v is Array a && !ft.IsArray)
        {
            // An array for a non-array field builds a new instance of the field type, such as
            // List<T>, and converts each element to its generic argument, so a GameObject[] can
            // fill a List<Transform>.
            var l = (IList)Activator.CreateInstance(ft);
            foreach (var x in a) l.Add(Conv(x, ft.GetGenericArguments()[0]));
            return l;
        }
        // Primitive fields are converted, so an int 5 passed for a float field becomes 5f; any
        // other value is stored as it is.
        return v is IConvertible && ft.IsPrimitive ? Convert.ChangeType(v, ft) : v;
    }

    /// <summary>What the scene filler does for scene objects, for the prefab's game components:
    /// each still-empty serialized field gets an empty list/array, a hidden GameObject, or an
    /// engine component on an active child named after the field.</summary>
    static GameObject Fill(GameObject root)
    {
        // Only game components are visited, including those on inactive children; the array is
        // taken before the loop adds new child objects.
        foreach (var c in root.GetComponentsInChildren<MonoBehaviour>(true).Where(c => c.GetType().Assembly == typeof(PlayerNPC).Assembly).ToArray())
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BF))
                {
                    var ft = f.FieldType;
                    // Fields already set, fields named in Keep, and fields that are neither public
                    // nor [SerializeField] are skipped.
                    if (f.GetValue(c) != null || Keep.Contains(f.Name) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft == typeof(GameObject)) f.SetValue(c, Go(f.Name, c.gameObject, on: false));
                    else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && ft != typeof(Transform) && ft.Namespace?.StartsWith("UnityEngine") == true)
                        f.SetValue(c, Go(f.Name, c.gameObject).AddComponent(ft));
                }
        return root;
    }
}

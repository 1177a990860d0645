// The host's generic serialized-field filler, standing in for what the editor's inspector wiring
// would have given: after a scene is built, each still-empty serialized field (public, or
// [SerializeField]; on the class or its bases) of an engine object type gets the scene's one
// component of that type if there is exactly one, else a blank placeholder named after the field.
// Lists and arrays are left to the scene code (Placeholders helps there).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Wiring
{
    const BindingFlags BF = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    static readonly HashSet<Object> made = new HashSet<Object>();

    /// <summary>Fills every MonoBehaviour of the scene (called after each scene's build).</summary>
    public static void FillScene()
    {
        var done = new HashSet<MonoBehaviour>();
        for (int pass = 0; pass < 4; pass++)
        {
            var todo = Engine.AllComponents(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(done.Add).ToList();
            if (todo.Count == 0) break;
            foreach (var mb in todo) Fill(mb);
        }
    }

    /// <summary>The serialized fields of a component type: public or [SerializeField], not static,
    /// not [NonSerialized] or [HideInInspector], from the class down to its engine base.</summary>
    public static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        for (var t = type; t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
            foreach (var f in t.GetFields(BF))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector)) && !f.IsInitOnly)
                    yield return f;
    }

    /// <summary>Fills a component's empty serialized fields: a list, array or string loads empty, as
    /// Unity's serializer does; an engine object field gets the scene's one or a placeholder.</summary>
    public static void Fill(MonoBehaviour mb)
    {
        foreach (var f in SerializedFields(mb.GetType()))
        {
            var t = f.FieldType;
            if (f.GetValue(mb) != null) continue;
            if (t == typeof(string)) f.SetValue(mb, "");
            else if (t.IsArray) f.SetValue(mb, Array.CreateInstance(t.GetElementType(), 0));
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(t));
            else if (typeof(Object).IsAssignableFrom(t))
            {
                var v = Make(t, f.Name, mb);
                if (v != null) f.SetValue(mb, v);
            }
        }
    }

    /// <summary>n placeholders (or the scene's one component) named name0..name(n-1), for arrays and lists.</summary>
    public static T[] Placeholders<T>(Component owner, string name, int n) where T : Object
        => Enumerable.Range(0, n).Select(i => (T)Make(typeof(T), name + i, owner, false)).ToArray();

    /// <summary>The scene's one component of that type, or a blank placeholder named after the field:
    /// a GameObject hidden under the owner, a component on a new active child of the owner (a game
    /// script on a hidden one, so that it does not run half-wired), an asset blank.</summary>
    public static Object Make(Type t, string name, Component owner, bool shareSceneOne = true)
    {
        if (t == typeof(GameObject))
        {
            var g = new GameObject(name);
            g.transform.SetParent(owner.transform, false);
            g.SetActive(false);
            return g;
        }
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (shareSceneOne && !typeof(Transform).IsAssignableFrom(t))
            {
                var found = Engine.AllComponents(t).Where(c => !made.Contains(c)).ToList();
                if (found.Count == 1) return found[0];
            }
            if (t.IsAbstract) return null;
            var g = new GameObject(name);
            g.transform.SetParent(owner.transform, false);
            if (typeof(MonoBehaviour).IsAssignableFrom(t)) g.SetActive(false);
            var c = typeof(Transform).IsAssignableFrom(t) ? g.transform : g.AddComponent(t);
            made.Add(c);
            return c;
        }
        if (t.IsAbstract || t == typeof(Object)) return null;
        return Resources.Blank(t, name);
    }
}

// The host's typed commands, in place of taps: click, wait, key, touch, show, on, prefs, scene.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each call to Run handles one typed line, and the static "on" filter carries over between calls
/// until another "on" command replaces it.
/// </summary>
public static class Commands
{
    /// <summary>
    /// All parsing and printing of numbers uses the invariant culture, so "0.5" reads and prints
    /// the same on every machine.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>The object whose components click and show use (set by "on NAME"); null for the first active one.</summary>
    static string on;

    public static void Run(string line)
    {
        // Removing empty entries means repeated spaces never produce empty words, and arg is the
        // rest of the line rejoined with single spaces, or null when only the command word is
        // given.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : null;
        try
        {
            // An empty line leaves no words, so w[0] throws here inside the try and is reported
            // like any other failing command.
            switch (w[0])
            {
                // The target is the second word and the method argument is everything from the
                // third word on; for example "click Shop.Buy 3" gives the target "Shop.Buy" and
                // the argument "3".
                case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
                case "wait": Engine.Run(float.Parse(arg, Inv)); break;
                // The key name is matched ignoring case, so "space" and "Space" give the same
                // KeyCode.
                case "key": Input.PressKey(Enum.Parse<KeyCode>(arg, true)); break;
                // The second and third words are read as the two coordinates, and any further
                // words are ignored.
                case "touch": Input.Tap(float.Parse(w[1], Inv), float.Parse(w[2], Inv)); break;
                case "show": Show(arg); break;
                case "on": on = arg; break;
                case "prefs":
                    var p = PlayerPrefs.Peek(arg);
                    // Peek yields a nullable pair: null means the key is not set, otherwise the
                    // value is printed through Fmt together with its stored type.
                    Console.WriteLine(p == null ? arg + " is not set" : arg + " = " + Fmt(p.Value.value) + " (" + p.Value.type + ")");
                    break;
                case "scene": Engine.LoadScene(arg); Engine.Step(Engine.FrameTime); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) { Report(e); }
    }

    static void Report(Exception e)
    {
        // A method called by reflection in Click throws its exception wrapped in a
        // TargetInvocationException, so the inner exception is unwrapped to log the game code's
        // own error.
        if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
        Engine.LogException(e);
    }

    static Type FindType(string name)
    {
        // GetTypes can throw on an assembly whose types fail to load, and such an assembly counts
        // as empty. Matching accepts the simple or the full name of Component types only, and the
        // first match across assemblies wins.
        var t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
            .FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
        return t ?? throw new ArgumentException("no component type " + name);
    }

    /// <summary>The scene's component of that type (on the object that "on" names, if any), an active one first.</summary>
    public static Component Find(string typeName)
    {
        var t = FindType(typeName);
        var all = Engine.AllComponents(t);
        // When "on" is set, only components whose object has exactly that name are kept.
        if (on != null) all = all.Where(c => c.name == on).ToList();
        // An active component is preferred, an inactive one is the fallback, and an empty result
        // throws with a message that names the "on" filter if one is set.
        return all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault()
            ?? throw new ArgumentException("no " + typeName + (on == null ? " in the scene" : " on " + on));
    }

    static void Click(string target, string arg)
    {
        // Splitting at the last dot lets "Ns.Type.Method" resolve as the type "Ns.Type" and the
        // method "Method"; a target without a dot makes Substring throw, which Run reports.
        int dot = target.LastIndexOf('.');
        var c = Find(target.Substring(0, dot));
        string name = target.Substring(dot + 1);
        // A given argument selects a one-parameter public instance method, and no argument selects
        // a parameterless one; among overloads with the same count, the first one returned wins.
        int n = arg == null ? 0 : 1;
        var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == n)
            ?? throw new ArgumentException("no public method " + c.GetType().Name + "." + name + " with " + n + " parameter(s)");
        object[] args = n == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
        Engine.AsGameCode(() => m.Invoke(c, args));
        Engine.Step(Engine.FrameTime);
    }

    static object Convert(string s, Type t)
    {
        if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
        {
            // Object arguments are looked up by name among all objects, with active ones sorted
            // ahead of inactive ones.
            var gs = Engine.AllObjects().Where(g => g.name == s).OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
            if (gs.Count == 0) throw new ArgumentException("no object named " + s);
            // For a component parameter, the result is that component on the first matching object
            // that has it, or null when none does.
            return t == typeof(GameObject) ? gs[0] : gs.Select(g => (object)g.GetComponent(t)).FirstOrDefault(x => x != null);
        }
        if (t == typeof(string)) return s;
        if (t == typeof(bool)) return bool.Parse(s);
        if (t.IsEnum) return Enum.Parse(t, s, true);
        // Any other type goes through ChangeType with the invariant culture, so "2.5" becomes a
        // float 2.5.
        return System.Convert.ChangeType(s, t, Inv);
    }

    static void Show(string typeName)
    {
        var c = Find(typeName);
        Console.WriteLine(c.GetType().Name + " on " + c.name + " (" + State(c.gameObject) + ")");
        // The walk goes up from the concrete type and stops at the engine's own assembly, so only
        // fields declared by game classes print; DeclaredOnly keeps each base's fields from being
        // listed twice.
        for (var t = c.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    Console.WriteLine("  " + f.Name + " = " + Describe(f.GetValue(c)));
    }

    /// <summary>
    /// For example, an object that is active itself under an inactive parent prints "active, parent
    /// hidden".
    /// </summary>
    static string State(GameObject g) => g.activeSelf ? (g.activeInHierarchy ? "active" : "active, parent hidden") : "hidden";

    public static string Describe(object v)
    {
        switch (v)
        {
            case null: return "null";
            // A destroyed engine object is a non-null reference that tests false, so this case
            // must come before the typed cases below, which would otherwise read its name.
            case Object o when !o: return "null (destroyed)";
            case GameObject g: return g.name + " (" + State(g) + ")";
            // Text and Image are Components, so they must stay above the general Component case,
            // since the first matching case wins.
            case Text t: return "Text " + t.name + " \"" + t.text + "\"";
            case Image i: return "Image " + i.name + " fill " + Fmt(i.fillAmount) + " sprite " + (i.sprite ? i.sprite.name : "null");
            case Component k: return k.GetType().Name + " on " + k.name;
            case Object a: return a.GetType().Name + " " + a.name;
            case string s: return "\"" + s + "\"";
            case IList l:
                var items = l.Cast<object>().ToList();
                // Elements are listed only when every one is simple (null, an engine object, a
                // string, a primitive or an enum); a list of structs prints only its count, such
                // as "[3]".
                bool brief = items.All(x => x == null || x is Object || x is string || x.GetType().IsPrimitive || x.GetType().IsEnum);
                // At most 20 elements are shown before ", ..." is added, so 25 ints print "[25] 0,
                // 1, …, 19, ...", and an empty list prints "[0]".
                return "[" + items.Count + "]" + (brief && items.Count > 0 ? " " + string.Join(", ", items.Take(20).Select(Describe)) + (items.Count > 20 ? ", ..." : "") : "");
            default: return Fmt(v);
        }
    }

    /// <summary>
    /// IFormattable values use the invariant culture, so 0.5f prints as "0.5" and never as "0,5".
    /// </summary>
    static string Fmt(object v) => v is IFormattable f ? f.ToString(null, Inv) : v.ToString();
}

// Stand-in for Unity's player loop (the engine can't be had here): scenes, the life cycle of
// MonoBehaviours (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable) found by
// reflection, coroutines, Invoke, Destroy, Instantiate's deep copy and plain 2D trigger physics.
// The host drives it with Step/Run and builds scenes through RegisterScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object o, double at)> timedDestroys = new List<(Object, double)>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly List<MonoBehaviour> mouseTargets = new List<MonoBehaviour>();
        internal static double time, realtime, fixedAcc;
        internal static float dt, udt;
        internal static int frame;
        internal static bool inFixed, inFrame;
        static string pendingScene;

        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        /// <summary>While true (during scene and prefab building), new objects get no life-cycle calls.</summary>
        public static bool Building { get; private set; }
        public static string CurrentScene { get; private set; }
        /// <summary>Called after each scene's build action, before its objects wake up.</summary>
        public static event Action SceneBuilt;
        public static float FrameTime = 1f / 30f;
        public static float ClipLength = 0.5f;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        /// <summary>The state a played animator state falls back to after ClipLength seconds.</summary>
        public static void SetEntryState(Animator a, string state) => a.entryState = state;
        public static bool HasScene(string name) => scenes.ContainsKey(name);

        /// <summary>Runs the action with the life cycle held back, then wakes the active objects.</summary>
        public static void Build(Action build)
        {
            bool was = Building; Building = true;
            try { build(); } finally { Building = was; }
            if (!Building) foreach (var r in roots.ToArray()) Refresh(r);
        }

        /// <summary>Loads a scene now, or at the end of the frame when called from game code.</summary>
        public static void LoadScene(string name) { if (inFrame) pendingScene = name; else DoLoad(name); }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name, startFrame = frame };
            sceneOps.Add(op); return op;
        }

        static void DoLoad(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered."); return; }
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); coroutines.Clear(); invokes.Clear(); timedDestroys.Clear(); pendingDestroys.Clear(); contacts.Clear(); mouseTargets.Clear();
            CurrentScene = name;
            Build(() =>
            {
                try { build(); } catch (Exception e) { Console.WriteLine("Scene '" + name + "' build failed:"); LogException(e); }
                SceneBuilt?.Invoke();
            });
        }

        /// <summary>Turns a built object into an inactive template outside the scene (a prefab).</summary>
        public static GameObject MakePrefab(GameObject g)
        {
            g.transform.SetParent(null, true);
            roots.Remove(g); g.template = true;
            foreach (var o in Tree(g)) foreach (var c in o.comps) if (c is MonoBehaviour mb) Deactivate(mb);
            return g;
        }

        public static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (var k in g.transform.kids.ToArray()) foreach (var d in Tree(k.gameObject)) yield return d;
        }
        /// <summary>Every object of the scene (active or not), parents before children.</summary>
        public static List<GameObject> AllObjects() => roots.ToArray().SelectMany(Tree).ToList();
        public static List<Component> AllComponents(Type t) => AllObjects().SelectMany(g => g.comps).Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToList();

        /// <summary>Runs host code as game code: scene loads and destroys wait for the end of the next frame.</summary>
        public static void AsGameCode(Action a) { bool was = inFrame; inFrame = true; try { a(); } finally { inFrame = was; } }

        // ---- the frame ----
        /// <summary>Runs frames for that much game time, as fast as it can, but in real time while a web request is pending.</summary>
        public static void Run(float seconds)
        {
            double left = seconds; int guard = 0;
            while (left > 1e-6 && guard++ < 1_000_000)
            {
                float f = FrameTime;
                if (Time.timeScale > 0 && left < f * Time.timeScale) f = (float)left / Time.timeScale;
                Step(f);
                if (Networking.UnityWebRequest.pending > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(f));
                left -= Time.timeScale > 0 ? dt : udt;
            }
        }

        public static void Step(float frameSeconds)
        {
            inFrame = true; frame++;
            udt = frameSeconds; dt = frameSeconds * Time.timeScale;
            time += dt; realtime += frameSeconds;
            Input.BeginFrame();
            foreach (var mb in live.ToArray()) if (mb.running && !mb.started) { mb.started = true; Call(mb, "Start"); }
            fixedAcc += dt;
            while (fixedAcc >= Time.fixedDeltaTime - 1e-7)
            {
                fixedAcc -= Time.fixedDeltaTime; inFixed = true;
                foreach (var mb in live.ToArray()) if (mb.running && mb.started) Call(mb, "FixedUpdate");
                Physics(Time.fixedDeltaTime);
                inFixed = false;
            }
            MouseEvents();
            foreach (var mb in live.ToArray()) if (mb.running && mb.started) Call(mb, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.due > time || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (!inv.owner) { invokes.Remove(inv); continue; }
                var m = FindMethod(inv.owner.GetType(), inv.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else Invoke(inv.owner, m, null);
            }
            foreach (var c in coroutines.ToArray()) if (!c.done && c.lastFrame != frame && Ready(c)) Advance(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var a in AllComponents(typeof(Animator))) if (((Animator)a).isActiveAndEnabled) ((Animator)a).Tick(dt);
            foreach (var mb in live.ToArray()) if (mb.running && mb.started) Call(mb, "LateUpdate");
            for (int i = timedDestroys.Count - 1; i >= 0; i--) if (timedDestroys[i].at <= time) { pendingDestroys.Add(timedDestroys[i].o); timedDestroys.RemoveAt(i); }
            foreach (var o in pendingDestroys.ToArray()) DestroyNow(o);
            pendingDestroys.Clear();
            foreach (var op in sceneOps.ToArray())
            {
                // Progress rises by 0.1 per frame up to 0.9 rather than tracking loading work as
                // Unity does, and the scene loads at the end of the frame in which activation is
                // allowed.
                if (frame > op.startFrame) op.progress = Math.Min(0.9f, op.progress + 0.1f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { sceneOps.Remove(op); pendingScene = op.sceneName; op.sceneDone = true; op.progress = 1; }
            }
            inFrame = false;
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; DoLoad(s); }
        }

        // ---- life cycle ----
        internal static void Refresh(GameObject g)
        {
            if (Building || g == null) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
            foreach (var k in g.transform.kids.ToArray()) Refresh(k.gameObject);
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (Building || mb.destroyed) return;
            if (!mb.awoken && mb.go.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.destroyed) return;
            bool run = mb.go.activeInHierarchy && mb.on;
            if (run && !mb.running) { mb.running = true; live.Add(mb); Call(mb, "OnEnable"); }
            else if (!run) Deactivate(mb);
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.running) { mb.running = false; live.Remove(mb); Call(mb, "OnDisable"); }
            if (mb.go == null || !mb.go.activeInHierarchy || mb.destroyed) { StopCoroutines(c => c.owner == mb); invokes.RemoveAll(i => i.owner == mb); }
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        /// <summary>The most derived instance method of that name (any access) with that many parameters.</summary>
        public static MethodInfo FindMethod(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(t, name, args)] = m;
        }

        static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1);
            if (m != null) Invoke(mb, m, arg == null ? null : new[] { arg });
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return null; }
        }

        public static void LogException(Exception e)
        {
            var first = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (first == null ? "" : " (" + first + ")"));
        }

        /// <summary>
        /// Stays silent when no behaviour has the method, where Unity's SendMessage by default logs
        /// an error for a missing receiver.
        /// </summary>
        internal static void Send(GameObject g, string name, object value)
        {
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    var m = value != null ? FindMethod(mb.GetType(), name, 1) : null;
                    m ??= FindMethod(mb.GetType(), name, 0);
                    if (m != null) Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var c in coroutines) if (which(c)) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// Any other yielded value, null included, resumes on the next frame after Update, whereas
        /// Unity resumes WaitForFixedUpdate after the physics step and WaitForEndOfFrame once the
        /// frame is rendered.
        /// </summary>
        static bool Ready(Coroutine c) => c.wait switch
        {
            WaitForSeconds w => time >= c.until,
            CustomYieldInstruction y => !y.keepWaiting,
            Coroutine o => o.done,
            AsyncOperation op => op.isDone,
            _ => true,
        };

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                var e = c.stack.Peek(); bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y; c.lastFrame = frame;
                if (y is WaitForSeconds w) c.until = time + w.seconds;
                return;
            }
        }

        // ---- destroy and copy ----
        internal static void Destroy(Object o, float t)
        {
            if (!o) return;
            if (t > 0) timedDestroys.Add((o, time + t)); else if (inFrame) pendingDestroys.Add(o); else DestroyNow(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                var all = Tree(g).ToList();
                var t = g.transform;
                if (t.parentT != null) { t.parentT.kids.Remove(t); t.parentT = null; } else roots.Remove(g);
                foreach (var x in all) { foreach (var c in x.comps.ToArray()) KillComponent(c); x.destroyed = true; }
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) { KillComponent(c); c.go.comps.Remove(c); }
            else o.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c.destroyed) return;
            c.destroyed = true;
            // OnDestroy is called here even on a behaviour whose Awake never ran, while Unity
            // calls it only on objects that were active at some point.
            if (c is MonoBehaviour mb) { if (mb.running) { mb.running = false; live.Remove(mb); Call(mb, "OnDisable"); } Call(mb, "OnDestroy"); Deactivate(mb); }
        }

        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var a = (Object)original.MemberwiseCloneObject(); a.name = original.name + "(Clone)"; return a; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(src, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, sc.GetType(), map, 0);
            copy.name = src.name + "(Clone)";
            if (parent != null) { copy.transform.parentT = parent; parent.kids.Add(copy.transform); } else roots.Add(copy);
            if (pos.HasValue) { copy.transform.position = pos.Value; copy.transform.rotation = rot.Value; }
            Refresh(copy);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name, false) { tag = s.tag, layer = s.layer, selfActive = s.selfActive };
            map[s] = g;
            foreach (var c in s.comps)
            {
                if (c.destroyed) continue;
                var n = c is Transform ? new RectTransform() : (Component)Activator.CreateInstance(c.GetType(), true);
                if (n is Transform nt) nt.CopyLocal((Transform)c);
                if (c is Behaviour b) ((Behaviour)n).on = b.on;
                g.Attach(n); map[c] = n;
            }
            foreach (var k in s.transform.kids)
            {
                var kg = CloneTree(k.gameObject, map);
                kg.transform.parentT = g.transform; g.transform.kids.Add(kg.transform);
            }
            return g;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject) };

        /// <summary>
        /// Copies every instance field, private and non-serialized ones included, whereas Unity's
        /// Instantiate copies only serialized fields and leaves the rest at their constructed
        /// values.
        /// </summary>
        static void CopyFields(object s, object d, Type type, Dictionary<object, object> map, int depth)
        {
            for (var t = type; t != null && !engineBases.Contains(t) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(d, CopyValue(f.GetValue(s), f.GetValue(d), map, depth));
        }

        static object CopyValue(object v, object fresh, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), null, map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) nl.Add(CopyValue(x, null, map, depth + 1));
                return nl;
            }
            if (t.IsSerializable && !(v is Delegate) && t.Assembly != typeof(object).Assembly && depth < 8)
            {
                var n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, t, map, depth + 1);
                return n;
            }
            return fresh;
        }

        // ---- plain 2D physics ----
        static void Physics(float step)
        {
            foreach (Rigidbody2D rb in AllComponents(typeof(Rigidbody2D)))
            {
                if (!rb.go.activeInHierarchy || !rb.simulated) continue;
                // No drag, collisions or rotation are applied here, and angularVelocity is never
                // used, unlike Unity, which turns the body and resolves contacts.
                if (!rb.isKinematic) rb.velocity += Physics2D.gravity * rb.gravityScale * step;
                rb.transform.position += (Vector3)(rb.velocity * step);
            }
            var cols = AllComponents(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled && c.go.activeInHierarchy).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.go == b.go) continue;
                    var ra = a.attachedRigidbody; if (ra != null && ra == b.attachedRigidbody) continue;
                    // Every overlapping pair counts as a trigger contact, even without isTrigger
                    // or a Rigidbody2D on either side, while Unity needs a Rigidbody2D and a
                    // trigger for these messages, and between solid colliders sends OnCollision
                    // messages instead and pushes them apart.
                    if (a.Overlaps(b)) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var p in now)
            {
                string msg = contacts.Remove(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Deliver(p.Item1, p.Item2, msg); Deliver(p.Item2, p.Item1, msg);
            }
            foreach (var p in contacts) { Deliver(p.Item1, p.Item2, "OnTriggerExit2D"); Deliver(p.Item2, p.Item1, "OnTriggerExit2D"); }
            contacts.Clear(); contacts.UnionWith(now);
        }

        static void Deliver(Collider2D to, Collider2D other, string msg)
        {
            if (!to || !to.go.activeInHierarchy) return;
            var targets = to.go.comps.ToList();
            var rb = to.attachedRigidbody;
            if (rb != null && rb.go != to.go) targets.AddRange(rb.go.comps);
            foreach (var c in targets)
                if (c is MonoBehaviour mb && !mb.destroyed && mb.go.activeInHierarchy && FindMethod(mb.GetType(), msg, 1) is MethodInfo m)
                    Invoke(mb, m, new object[] { other });
        }

        // A tap on a collider sends OnMouseDown, and its release OnMouseUp, as a mouse click would.
        static void MouseEvents()
        {
            if (Input.GetMouseButtonUp(0)) { foreach (var mb in mouseTargets) if (mb && mb.go.activeInHierarchy) Call(mb, "OnMouseUp"); mouseTargets.Clear(); }
            if (!Input.GetMouseButtonDown(0)) return;
            var cam = Camera.main; if (cam == null) return;
            Vector2 p = cam.ScreenToWorldPoint(Input.mousePosition);
            // Every collider under the pointer gets OnMouseDown, not only the frontmost one hit,
            // as in Unity.
            foreach (Collider2D c in AllComponents(typeof(Collider2D)))
                if (c.enabled && c.go.activeInHierarchy && c.OverlapPoint(p))
                    foreach (var mb in c.go.comps.OfType<MonoBehaviour>().ToArray()) if (FindMethod(mb.GetType(), "OnMouseDown", 0) != null || FindMethod(mb.GetType(), "OnMouseUp", 0) != null) { mouseTargets.Add(mb); Call(mb, "OnMouseDown"); }
        }

        static object MemberwiseCloneObject(this Object o) => typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
    }
}

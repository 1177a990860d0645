// Stand-in for Unity's object model (the engine can't be had here): Object, GameObject, Component,
// Behaviour, MonoBehaviour. The life cycle, coroutines and copying live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        static int count;
        internal readonly int id = ++count;
        public int GetInstanceID() => id;
        string _name;
        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => _name ?? "";
        internal virtual void SetName(string n) => _name = n;

        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (object)a == (object)b || (!Alive(a) && !Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation, null);
        public static Object Instantiate(Object original, Transform parent) => Engine.Clone(original, null, null, parent);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, null, null, parent);
        public static void Destroy(Object o) => Engine.Destroy(o, 0);
        public static void Destroy(Object o, float t) => Engine.Destroy(o, t);
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        /// <summary>
        /// Empty here: nothing marks the object, unlike Unity, which keeps the object alive when a
        /// new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type t) => Engine.AllObjects().Where(g => g.activeInHierarchy)
            .SelectMany(g => t == typeof(GameObject) ? new Object[] { g } : g.comps.Where(c => t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).Cast<Object>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool selfActive = true, template;
        /// <summary>
        /// Any string is accepted as a tag, and CompareTag just compares strings, unlike Unity,
        /// which throws when a tag is set that is not defined in the project and logs an error when
        /// CompareTag is given one.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            if (live) { Attach(new RectTransform()); Engine.roots.Add(this); }
        }
        internal void Attach(Component c) { c.go = this; comps.Add(c); }

        // Every object carries a RectTransform, so GetComponent<RectTransform>() works for UI objects too.
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => !destroyed && !template && selfActive && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
        public void SetActive(bool value) { if (selfActive == value) return; selfActive = value; Engine.Refresh(this); }
        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
        public Component GetComponent(Type type) => comps.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>() { for (var t = transform; t != null; t = t.parentT) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; } return default; }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) Engine.Refresh(mb);
            return c;
        }
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split('/', 2);
                foreach (var r in Engine.roots.ToArray()) if (r.name == parts[0] && r.activeInHierarchy) { var t = r.transform.Find(parts[1]); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
                return null;
            }
            return Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) => Engine.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override string GetName() => go?.name ?? "";
        internal override void SetName(string n) => go.name = n;
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null) => Engine.Send(go, methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled { get => on; set { if (on == value) return; on = value; if (this is MonoBehaviour mb) Engine.Refresh(mb); } }
        public bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, running;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName, 0);
            return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(c => c == routine);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(c => c.owner == this && c.root == routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(c => c.owner == this);
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time, repeat = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => i.owner == this && i.method == methodName);
        public static void print(object message) => Debug.Log(message);
    }
}

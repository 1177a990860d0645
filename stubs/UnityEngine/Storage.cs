// Stand-in for Unity's PlayerPrefs and Resources (the engine can't be had here).
// PlayerPrefs: a JSON file named by PLAYERPREFS_FILE (default ./playerprefs.json), written on every
// change; each key keeps the type it was last written with, as in Unity.
// Resources: text files under UNITY_RESOURCES_DIR (default: Resources beside the running program)
// as TextAsset, GameObjects from the prefabs the host registers, other assets as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, (string type, object value)> data;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.GetFullPath("playerprefs.json");

        static Dictionary<string, (string type, object value)> D
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, (string, object)>();
                if (File.Exists(FilePath))
                    try
                    {
                        foreach (var p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
                        {
                            string t = p.Value.GetProperty("type").GetString(); var v = p.Value.GetProperty("value");
                            data[p.Name] = (t, t == "int" ? v.GetInt32() : t == "float" ? v.GetSingle() : (object)v.GetString());
                        }
                    }
                    catch (Exception e) { Debug.LogError("PlayerPrefs: can't read " + FilePath + ": " + e.Message); }
                return data;
            }
        }

        static void Set(string key, string type, object value) { D[key] = (type, value); Save(); }
        static T Get<T>(string key, string type, T def) => D.TryGetValue(key, out var e) && e.type == type ? (T)e.value : def;

        public static void SetInt(string key, int value) => Set(key, "int", value);
        public static void SetFloat(string key, float value) => Set(key, "float", value);
        public static void SetString(string key, string value) => Set(key, "string", value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, "int", defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, "float", defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, "string", defaultValue);
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }
        /// <summary>The stored type ("int", "float", "string") and value of a key, or null.</summary>
        public static (string type, object value)? Peek(string key) => D.TryGetValue(key, out var e) ? e : null;
        /// <summary>Forgets the values read, so the next access reads the file again.</summary>
        public static void Reload() => data = null;

        public static void Save()
        {
            var path = FilePath;
            var dir = Path.GetDirectoryName(path); if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using var s = File.Create(path);
            using var w = new Utf8JsonWriter(s, new JsonWriterOptions { Indented = true });
            w.WriteStartObject();
            foreach (var (k, (t, v)) in D)
            {
                w.WriteStartObject(k); w.WriteString("type", t);
                if (v is int i) w.WriteNumber("value", i); else if (v is float f) w.WriteNumber("value", f); else w.WriteString("value", (string)v);
                w.WriteEndObject();
            }
            w.WriteEndObject();
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        public static string Dir => Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Registers a prefab: the object becomes an inactive template outside the scene.</summary>
        public static void RegisterPrefab(string path, GameObject prefab) => registered[path] = Engine.MakePrefab(prefab);
        /// <summary>Registers any other asset (e.g. a named Sprite) under a path.</summary>
        public static void Register(string path, Object asset) => registered[path] = asset;

        public static Object Load(string path) => registered.TryGetValue(path, out var o) ? o : LoadText(path);
        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out var o)) return o as T;
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T))) return null;
            if (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(Object)) return LoadText(path) as T;
            return (T)Placeholder(path, typeof(T), Path.GetFileName(path));
        }
        public static Object Load(string path, Type type) => (Object)typeof(Resources).GetMethods().First(m => m.Name == "Load" && m.IsGenericMethod).MakeGenericMethod(type).Invoke(null, new object[] { path });

        /// <summary>Registered assets under the folder; for sprites with none, blank "&lt;folder&gt;_0".."_3" as a sliced sheet is named.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = registered.Where(p => p.Key == path || p.Key.StartsWith(path.TrimEnd('/') + "/")).Select(p => p.Value).OfType<T>().ToArray();
            if (found.Length > 0 || typeof(T) != typeof(Sprite)) return found;
            string folder = Path.GetFileName(path.TrimEnd('/'));
            return Enumerable.Range(0, 4).Select(i => (T)Placeholder(path + "#" + i, typeof(T), folder + "_" + i)).ToArray();
        }

        static Object LoadText(string path)
        {
            if (cache.TryGetValue((path, typeof(TextAsset)), out var c)) return c;
            var full = Path.Combine(Dir, path);
            var dir = Path.GetDirectoryName(full);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault() : null;
            if (file == null) return null;
            return cache[(path, typeof(TextAsset))] = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }

        static Object Placeholder(string key, Type t, string name)
            => cache.TryGetValue((key, t), out var o) ? o : cache[(key, t)] = Blank(t, name);

        /// <summary>A blank asset of that type (Sprite, AudioClip, Texture2D, Material, ...) with that name.</summary>
        public static Object Blank(Type t, string name)
        {
            Object o = t == typeof(Sprite) ? Sprite.Blank(name) : t == typeof(Texture2D) || t == typeof(Texture) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }
    }
}

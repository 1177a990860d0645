// Stand-in for Unity's platform services (the engine can't be had here): Time, Debug, Application,
// SystemInfo, Handheld, Screen capture, JsonUtility and the inspector attributes.
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.inFixed ? fixedDeltaTime : Engine.dt;
        public static float unscaledDeltaTime => Engine.udt;
        public static float time => (float)Engine.time;
        public static float unscaledTime => (float)Engine.realtime;
        public static float realtimeSinceStartup => (float)Engine.realtime;
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount => Engine.frame;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message);
        /// <summary>
        /// Warnings and errors are printed like plain messages in this stub, unlike Unity, which
        /// marks each with its severity in the log.
        /// </summary>
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Engine.LogException(e);
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // A mobile game: it runs as on Android (touch input; the Apple-only store restore is refused).
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static bool isMobilePlatform => true;
        public static string identifier => Environment.GetEnvironmentVariable("UNITY_APP_IDENTIFIER") ?? "com.DefaultCompany.Game";
        public static string dataPath => Directory.GetCurrentDirectory();
        /// <summary>
        /// persistentDataPath is the working directory, the same as dataPath, in this stub, whereas
        /// Unity gives each its own folder.
        /// </summary>
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        // UNITY_OFFLINE=1 reports no connection.
        public static NetworkReachability internetReachability => Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; }
        /// <summary>
        /// OpenURL only prints the link in this stub, unlike Unity, which opens it on the device.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        /// <summary>
        /// Quit only prints a line in this stub, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Console.WriteLine("Application.Quit");
        public static AsyncOperation LoadLevelAsync(string levelName) => Engine.LoadSceneAsync(levelName);
        public static void LoadLevel(string levelName) => Engine.LoadScene(levelName);

        /// <summary>Writes a blank (white) PNG of the screen's size times superSize.</summary>
        public static void CaptureScreenshot(string filename, int superSize = 0)
        {
            int k = Math.Max(1, superSize), w = Screen.width * k, h = Screen.height * k;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + w * 3]; Array.Fill(row, (byte)255); row[0] = 0;
                for (int y = 0; y < h; y++) z.Write(row);
            }
            using var f = File.Create(filename);
            f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13]; Be(ihdr, 0, w); Be(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(f, "IHDR", ihdr); Chunk(f, "IDAT", raw.ToArray()); Chunk(f, "IEND", new byte[0]);
        }
        static void Be(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var buf = new byte[8 + data.Length]; Be(buf, 0, data.Length);
            for (int i = 0; i < 4; i++) buf[4 + i] = (byte)type[i];
            data.CopyTo(buf, 8);
            uint c = 0xFFFFFFFF;
            for (int i = 4; i < buf.Length; i++) { c ^= buf[i]; for (int j = 0; j < 8; j++) c = (c >> 1) ^ (0xEDB88320 & (uint)-(int)(c & 1)); }
            var crc = new byte[4]; Be(crc, 0, (int)~c);
            s.Write(buf); s.Write(crc);
        }
    }

    public static class SystemInfo
    {
        // Stable across runs: UNITY_DEVICE_ID when set, else a hash of the machine and user names.
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("UNITY_DEVICE_ID")
            ?? Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class Handheld
    {
        /// <summary>
        /// Vibrate only prints a line in this stub, unlike Unity, which vibrates the device.
        /// </summary>
        public static void Vibrate() => Console.WriteLine("Vibrate");
    }

    /// <summary>Unity's JsonUtility writes public and [SerializeField] fields, never properties.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions opts = Make(false), pretty = Make(true);
        static JsonSerializerOptions Make(bool indent)
        {
            var r = new DefaultJsonTypeInfoResolver();
            r.Modifiers.Add(ti =>
            {
                if (ti.Kind != JsonTypeInfoKind.Object) return;
                for (int i = ti.Properties.Count - 1; i >= 0; i--) if (ti.Properties[i].AttributeProvider is PropertyInfo) ti.Properties.RemoveAt(i);
                foreach (var f in ti.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    if (f.IsDefined(typeof(SerializeField)))
                    {
                        var p = ti.CreateJsonPropertyInfo(f.FieldType, f.Name);
                        p.Get = o => f.GetValue(o); p.Set = (o, v) => f.SetValue(o, v);
                        ti.Properties.Add(p);
                    }
            });
            return new JsonSerializerOptions { IncludeFields = true, WriteIndented = indent, TypeInfoResolver = r };
        }
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : opts);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opts);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
}

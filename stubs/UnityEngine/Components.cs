// Stand-in for Unity's built-in components and assets (the engine can't be had here): renderers,
// sprites, textures, materials, audio, Animator, Camera, Canvas and plain 2D physics. Nothing is
// drawn or heard; the values are kept so the game's code can read them back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get => material; set => material = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        protected virtual Vector2 LocalSize => Vector2.zero;
        /// <summary>
        /// Centered on the transform position with zero depth, ignoring rotation and the sprite
        /// pivot, whereas Unity's world bounds enclose the rotated sprite around its pivot; a 200
        /// by 100 pixel sprite at 100 pixels per unit and scale 2 gives a 4 by 2 box.
        /// </summary>
        public Bounds bounds { get { var s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(LocalSize.x * s.x), Math.Abs(LocalSize.y * s.y), 0)); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        protected override Vector2 LocalSize => sprite == null ? Vector2.zero : sprite.rect.size / sprite.pixelsPerUnit;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        public float widthMultiplier { get; set; } = 1;
    }

    public class TrailRenderer : Renderer
    {
        public float widthMultiplier { get; set; } = 1;
        public float time { get; set; } = 5;
        public void Clear() { }
    }

    public class ParticleSystem : Component
    {
        public MainModule main => new MainModule(this);
        public Color startColor { get; set; } = Color.white;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value.color; }
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
            public static implicit operator Color(MinMaxGradient g) => g.color;
        }
    }

    public class Material : Object
    {
        /// <summary>
        /// Copies only the name and color, while Unity's copy constructor carries over the shader
        /// and every property, the main texture included.
        /// </summary>
        public Material(Material source) { name = source?.name; color = source?.color ?? Color.white; }
        internal Material() { }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data)
        {
            var size = Networking.DownloadHandlerTexture.ImageSize(data);
            if (size == null) { width = height = 8; return false; }
            (width, height) = size.Value; return true;
        }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public Bounds bounds => new Bounds(Vector3.zero, rect.size / pixelsPerUnit);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y), pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? "" };
        internal static Sprite Blank(string name) { var t = new Texture2D(1, 1) { name = name }; var s = Create(t, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)); s.name = name; return s; }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public override string ToString() => text;
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which reports the clip's duration.
        /// </summary>
        public float length => 0;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause or Stop, whereas Unity clears it when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
        public bool IsName(string name) => state == name;
        public float normalizedTime { get; }
    }

    /// <summary>Plain Animator: a played state lasts ClipLength (scaled) seconds, then falls back to entryState.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Set by the host (e.g. "idle"); when null a played state stays.</summary>
        public string entryState;
        public float clipLength = Engine.ClipLength;
        public float speed { get; set; } = 1;
        string state;
        float t;
        public string currentState => state ?? entryState;
        public void Play(string stateName) { state = stateName; t = 0; }
        public void Play(string stateName, int layer) => Play(stateName);
        /// <summary>
        /// The layer and the start time are dropped, so the state always starts at time 0, whereas
        /// Unity starts it at the given normalized time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(currentState, clipLength > 0 ? t / clipLength : 1);
        internal void Tick(float dt)
        {
            if (entryState == null || currentState == entryState) return;
            t += dt * speed;
            if (t >= clipLength) { state = entryState; t = 0; }
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the actual window or screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    /// <summary>An orthographic camera: the screen spans 2*orthographicSize world units vertically.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public Color backgroundColor;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;
        static Camera cached;
        public static Camera main
        {
            get
            {
                if (cached && cached.isActiveAndEnabled && cached.tag == "MainCamera") return cached;
                Camera any = null;
                foreach (Camera c in Engine.AllComponents(typeof(Camera)))
                    if (c.isActiveAndEnabled) { if (c.tag == "MainCamera") return cached = c; any ??= c; }
                // Falls back to any active camera and then builds a new one, where Unity's
                // Camera.main gives null when no enabled camera is tagged MainCamera.
                if (any != null) return any;
                var g = new GameObject("Main Camera") { tag = "MainCamera" };
                g.transform.position = new Vector3(0, 0, -10);
                return cached = g.AddComponent<Camera>();
            }
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var p = transform.position;
            // Always maps as an orthographic camera with no rotation, even when orthographic is
            // false, whereas Unity also projects perspective cameras.
            return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var p = transform.position;
            return new Vector3((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2 * orthographicSize) + 0.5f, w.z - p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w) { var v = WorldToViewportPoint(w); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    /// <summary>Moves its object by velocity each fixed step; gravity scaled by gravityScale unless kinematic.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public float angularVelocity { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal Vector2 Center { get { var s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); } }
        internal virtual Vector2 Half => Vector2.zero;
        internal virtual float Radius => -1;
        public bool OverlapPoint(Vector2 p)
        {
            var d = p - Center;
            return Radius >= 0 ? d.sqrMagnitude <= Radius * Radius : Math.Abs(d.x) <= Half.x && Math.Abs(d.y) <= Half.y;
        }
        internal bool Overlaps(Collider2D o)
        {
            Vector2 a = Center, b = o.Center;
            if (Radius >= 0 && o.Radius >= 0) return (a - b).sqrMagnitude <= (Radius + o.Radius) * (Radius + o.Radius);
            if (Radius < 0 && o.Radius < 0) return Math.Abs(a.x - b.x) <= Half.x + o.Half.x && Math.Abs(a.y - b.y) <= Half.y + o.Half.y;
            var (c, box) = Radius >= 0 ? (this, o) : (o, this);
            var bc = box.Center; var h = box.Half;
            var q = new Vector2(Mathf.Clamp(c.Center.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(c.Center.y, bc.y - h.y, bc.y + h.y));
            return (q - c.Center).sqrMagnitude <= c.Radius * c.Radius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Half { get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
    }
}

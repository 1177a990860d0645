// Stand-in for Unity's Input (the engine can't be had here): no device; the host feeds it with
// PressKey (down for the next frame) and Tap (a touch and left mouse press: Began/down for one
// frame, then Ended/up the frame after).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static int stage; // 0 none, 1 began, 2 ended
        static Vector2 pos;

        public static void PressKey(KeyCode key) => queued.Add(key);
        public static void Tap(float x, float y) => taps.Enqueue(new Vector2(x, y));

        internal static void BeginFrame()
        {
            down = queued; queued = new HashSet<KeyCode>();
            if (stage == 1) stage = 2;
            else if (taps.Count > 0) { stage = 1; pos = taps.Dequeue(); }
            else stage = 0;
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// True only in the frame after PressKey, like GetKeyDown; in Unity it stays true while the
        /// key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Always false in this stub, unlike Unity, which reports the frame a key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButtonDown(int button) => button == 0 && stage == 1;
        public static bool GetMouseButton(int button) => button == 0 && stage == 1;
        public static bool GetMouseButtonUp(int button) => button == 0 && stage == 2;
        public static Vector3 mousePosition => pos;
        public static int touchCount => stage > 0 ? 1 : 0;
        public static Touch GetTouch(int index) => stage > 0 && index == 0
            ? new Touch { position = pos, phase = stage == 1 ? TouchPhase.Began : TouchPhase.Ended, tapCount = 1 }
            : throw new System.ArgumentException("Index out of bounds.");
    }
}

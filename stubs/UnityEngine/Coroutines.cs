// Stand-in for Unity's yield instructions and AsyncOperation (the engine can't be had here); the
// player loop in Engine.cs decides when a waiting coroutine goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int lastFrame;
        internal bool done;
    }

    /// <summary>A scene load (progress 0.9 until activation, then done) or a background task.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int startFrame;
        internal bool sceneDone;
        internal Task task;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone => sceneDone || (task != null && task.IsCompleted);
    }
}

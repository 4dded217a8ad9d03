// Stand-in for the Unity engine (coroutines and yield instructions): not the engine itself, only what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected internal set; }
        public virtual float progress => isDone ? 1f : 0f;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;

        protected internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }

    /// <summary>A running coroutine: a stack of enumerators stepped once a frame, or when what it waits for is done.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private float waitUntil;
        private bool stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        public bool IsDone => stopped || stack.Count == 0;

        internal bool Runs(IEnumerator routine) => stack.Contains(routine);

        internal void Stop() => stopped = true;

        internal bool WaitsForEndOfFrame => waitingFor is WaitForEndOfFrame;

        private bool Waiting()
        {
            switch (waitingFor)
            {
                case null: return false;
                case WaitForSeconds _: return Time.time < waitUntil;
                case Coroutine c: return !c.IsDone;
                case AsyncOperation op: return !op.isDone;
                default: return false;
            }
        }

        /// <summary>Advances the coroutine up to its next yield, unless what it waits for is not done yet.</summary>
        internal void Step()
        {
            if (stopped || Waiting()) return;
            waitingFor = null;
            while (stack.Count > 0 && !stopped)
            {
                var top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    stack.Clear();
                    break;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is CustomYieldInstruction custom)
                {
                    if (custom.keepWaiting) { stack.Push(custom); return; }
                    continue;
                }
                waitingFor = current;
                if (current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                return;
            }
            owner.coroutines.Remove(this);
        }
    }
}

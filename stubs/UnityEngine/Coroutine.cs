// Stand-in for the Unity engine (coroutines and yield instructions): not the engine itself, only what the project calls.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation
    {
        internal bool isDone { get; private set; }

        internal void Complete() => isDone = true;
    }

    /// <summary>A running coroutine: an enumerator stepped once a frame, or when what it waits for is done.</summary>
    public sealed class Coroutine
    {
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object waitingFor;
        private float waitUntil;
        private bool stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Stop() => stopped = true;

        private bool Waiting()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time < waitUntil;
                case AsyncOperation op: return !op.isDone;
                case CustomYieldInstruction custom: return custom.keepWaiting;
                default: return false;
            }
        }

        /// <summary>Advances the coroutine up to its next yield, unless what it waits for is not done yet.</summary>
        internal void Step()
        {
            if (stopped || Waiting()) return;
            bool moved;
            try
            {
                moved = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                moved = false;
            }
            if (!moved)
            {
                owner.coroutines.Remove(this);
                return;
            }
            waitingFor = routine.Current;
            if (waitingFor is WaitForSeconds w) waitUntil = Time.time + w.seconds;
        }
    }
}

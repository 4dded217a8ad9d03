using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Runs sequences of tweens on objects, one tween after another, each frame. Sequences on the
    /// same object run side by side; a sequence whose object is destroyed is dropped.
    /// </summary>
    public class TweenManager : MonoBehaviour
    {
        private class Sequence
        {
            public GameObject target;
            public Tween[] tweens;
            public int index;
            public Action onFinish;
            public Action<TweenEvent> onEvent;

            public Tween Current
            {
                get { return index < tweens.Length ? tweens[index] : null; }
            }
        }

        private static TweenManager main;

        private readonly List<Sequence> sequences = new List<Sequence>();

        /// <summary>
        /// Made on first use, on an object of its own.
        /// </summary>
        public static TweenManager Main
        {
            get
            {
                if (main == null)
                {
                    main = new GameObject("TweenManager").AddComponent<TweenManager>();
                }
                return main;
            }
        }

        public void Add(GameObject target, params Tween[] tweens)
        {
            Add(target, null, null, tweens);
        }

        public void Add(GameObject target, Action onFinish, params Tween[] tweens)
        {
            Add(target, null, onFinish, tweens);
        }

        public void Add(Component target, params Tween[] tweens)
        {
            Add(target.gameObject, null, null, tweens);
        }

        public void Add(Component target, Action onFinish, params Tween[] tweens)
        {
            Add(target.gameObject, null, onFinish, tweens);
        }

        /// <summary>
        /// Starts the tweens one after another on the target; onEvent hears of each tween that
        /// finishes, onFinish is called after the last one. The new first tween cuts short an
        /// interruptable tween of its kind running on the same target.
        /// </summary>
        internal void Add(GameObject target, Action<TweenEvent> onEvent, Action onFinish, Tween[] tweens)
        {
            if (tweens.Length > 0)
            {
                foreach (Sequence running in sequences.ToArray())
                {
                    Tween current = running.Current;
                    if (running.target == target && current != null && current.IsStarted && current.IsInterruptable && current.GetType() == tweens[0].GetType())
                    {
                        Next(running);
                    }
                }
            }

            sequences.Add(new Sequence { target = target, tweens = tweens, onFinish = onFinish, onEvent = onEvent });
        }

        private void Update()
        {
            foreach (Sequence sequence in sequences.ToArray())
            {
                if (sequence.target == null)
                {
                    sequences.Remove(sequence);
                    continue;
                }

                Tween current = sequence.Current;
                if (current != null && !current.IsStarted)
                {
                    current.Start(sequence.target);
                }
                if (current != null && current.Advance(Time.deltaTime))
                {
                    Next(sequence);
                }
                else if (current == null)
                {
                    Finish(sequence);
                }
            }
        }

        /// <summary>
        /// Ends the current tween and starts the next one now, so it takes its values from where the
        /// last one left them.
        /// </summary>
        private void Next(Sequence sequence)
        {
            Tween finished = sequence.tweens[sequence.index];
            sequence.index++;
            if (sequence.onEvent != null)
            {
                sequence.onEvent(new TweenEvent(TweenEventType.TweenFinished, finished));
            }

            Tween next = sequence.Current;
            if (next != null)
            {
                next.Start(sequence.target);
            }
            else
            {
                Finish(sequence);
            }
        }

        private void Finish(Sequence sequence)
        {
            if (sequences.Remove(sequence) && sequence.onFinish != null)
            {
                sequence.onFinish();
            }
        }
    }
}

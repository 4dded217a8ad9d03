using System;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// One step of an animation on a target object: it takes the target's value when it starts and
    /// moves it to its own value over Time seconds. Progress (0 to 1) goes through the ease function
    /// when one is given, else through the dynamic.
    /// </summary>
    public abstract class Tween
    {
        private readonly TweenDynamic dynamic;
        private Func<float, float> ease;
        private GameObject target;
        private float elapsed;
        private bool started;

        protected Tween(float time, bool isInterruptable, TweenDynamic dynamic, Func<float, float> ease)
        {
            Time = time;
            IsInterruptable = isInterruptable;
            this.dynamic = dynamic;
            this.ease = ease;
        }

        /// <summary>
        /// Length in seconds.
        /// </summary>
        public float Time { get; set; }

        /// <summary>
        /// A later tween of the same kind added on the same target cuts this one short where it is.
        /// </summary>
        public bool IsInterruptable { get; private set; }

        public Tween Ease(Func<float, float> ease)
        {
            this.ease = ease;
            return this;
        }

        internal void Start(GameObject target)
        {
            this.target = target;
            elapsed = 0f;
            started = true;
            OnStart(target);
        }

        internal bool IsStarted
        {
            get { return started; }
        }

        /// <summary>
        /// Moves the tween on by deltaTime; true once it has reached its end.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float progress = Time > 0f ? Mathf.Clamp01(elapsed / Time) : 1f;
            Apply(target, ease != null ? ease(progress) : Evaluate(dynamic, progress));
            return progress >= 1f;
        }

        protected virtual void OnStart(GameObject target)
        {
        }

        /// <summary>
        /// Sets the target to the value at this point: 0 is the start value, 1 the tween's own.
        /// </summary>
        protected abstract void Apply(GameObject target, float value);

        private static float Evaluate(TweenDynamic dynamic, float progress)
        {
            switch (dynamic)
            {
                case TweenDynamic.SoftExpire:
                    return 1f - (1f - progress) * (1f - progress);
                case TweenDynamic.LinearAccelerate:
                    return progress * progress;
                default:
                    return progress;
            }
        }
    }
}

using System;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Moves the target from where it stands when the tween starts to a position.
    /// </summary>
    public class PositionTween : Tween
    {
        private readonly TweenPositionMode mode;
        private readonly Vector3 position;
        private Vector3 from;

        public PositionTween(TweenPositionMode mode, Vector3 position, float time, bool isInterruptable = false, TweenDynamic expireMode = TweenDynamic.NoDynamic, Func<float, float> ease = null)
            : base(time, isInterruptable, expireMode, ease)
        {
            this.mode = mode;
            this.position = position;
        }

        public PositionTween(TweenPositionMode mode, Vector3 position, float time, bool isInterruptable, Func<float, float> ease)
            : this(mode, position, time, isInterruptable, TweenDynamic.NoDynamic, ease)
        {
        }

        protected override void OnStart(GameObject target)
        {
            // The start is read when the tween starts, not when it is built, so a move made by an
            // earlier tween is taken into account.
            from = TweenValue.GetPosition(mode, target);
        }

        protected override void Apply(GameObject target, float value)
        {
            // Linear in value: at 0.5, going from (0,0,0) to (10,0,0) gives (5,0,0).
            TweenValue.SetPosition(mode, target, from + (position - from) * value);
        }
    }
}

using System;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Scales the target from its scale when the tween starts to a scale.
    /// </summary>
    public class ScaleTween : Tween
    {
        private readonly Vector3 scale;
        private Vector3 from;

        public ScaleTween(TweenScaleMode mode, Vector3 scale, float time, bool isInterruptable = false, TweenDynamic expireMode = TweenDynamic.NoDynamic)
            : base(time, isInterruptable, expireMode, null)
        {
            this.scale = scale;
        }

        public ScaleTween(TweenScaleMode mode, Vector3 scale, float time, bool isInterruptable, Func<float, float> ease)
            : base(time, isInterruptable, TweenDynamic.NoDynamic, ease)
        {
            this.scale = scale;
        }

        protected override void OnStart(GameObject target)
        {
            // Read at start, so the tween begins from whatever scale the target has then.
            from = TweenValue.GetLocalScale(target);
        }

        protected override void Apply(GameObject target, float value)
        {
            // From scale 1 to 2, a value of 0.25 gives 1.25 on each axis.
            TweenValue.SetLocalScale(target, from + (scale - from) * value);
        }
    }
}

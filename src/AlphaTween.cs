using System;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Fades the target's widget from its alpha when the tween starts to an alpha.
    /// </summary>
    public class AlphaTween : Tween
    {
        /// <summary>
        /// Target alpha, kept as given; nothing here clamps it to the 0 to 1 range.
        /// </summary>
        private readonly float alpha;
        private float from;

        public AlphaTween(TweenColorMode mode, float alpha, float time, bool isInterruptable = false, TweenDynamic expireMode = TweenDynamic.NoDynamic)
            : base(time, isInterruptable, expireMode, null)
        {
            this.alpha = alpha;
        }

        public AlphaTween(TweenColorMode mode, float alpha, float time, bool isInterruptable, Func<float, float> ease)
            : base(time, isInterruptable, TweenDynamic.NoDynamic, ease)
        {
            this.alpha = alpha;
        }

        protected override void OnStart(GameObject target)
        {
            // The start alpha is read when the tween starts, not at construction, so the fade
            // begins from the widget's alpha at that moment.
            from = TweenValue.GetDallatoWidgetColor(target).a;
        }

        protected override void Apply(GameObject target, float value)
        {
            // Linear blend: from 1, alpha 0 and value 0.25 set the alpha to 0.75.
            TweenValue.SetDallatoWidgetAlpha(target, from + (alpha - from) * value);
        }
    }
}

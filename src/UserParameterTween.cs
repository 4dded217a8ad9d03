using System;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Counts a number from one value to another and hands each step to a callback.
    /// </summary>
    public class UserParameterTween : Tween
    {
        private readonly float from;
        private readonly float to;
        private readonly Action<float> update;

        public UserParameterTween(float from, float to, float time, Action<float> update, Func<float, float> ease = null)
            : base(time, false, TweenDynamic.NoDynamic, ease)
        {
            this.from = from;
            this.to = to;
            this.update = update;
        }

        protected override void Apply(GameObject target, float value)
        {
            update(from + (to - from) * value);
        }
    }
}

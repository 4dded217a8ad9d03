using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Changes nothing; holds its sequence for a time.
    /// </summary>
    public class WaitTween : Tween
    {
        public WaitTween(float time)
            : base(time, false, TweenDynamic.NoDynamic, null)
        {
        }

        protected override void Apply(GameObject target, float value)
        {
        }
    }
}

using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Jolts the target around where it stands, up to power on each axis, and puts it back there
    /// at the end.
    /// </summary>
    public class ShakeTween : Tween
    {
        private readonly TweenPositionMode mode;
        private readonly Vector3 power;
        private Vector3 origin;

        public ShakeTween(TweenPositionMode mode, Vector3 power, float time)
            : base(time, false, TweenDynamic.NoDynamic, null)
        {
            this.mode = mode;
            this.power = power;
        }

        protected override void OnStart(GameObject target)
        {
            origin = TweenValue.GetPosition(mode, target);
        }

        protected override void Apply(GameObject target, float value)
        {
            Vector3 offset = value < 1f
                ? new Vector3(Random.Range(-power.x, power.x), Random.Range(-power.y, power.y), Random.Range(-power.z, power.z))
                : Vector3.zero;
            TweenValue.SetPosition(mode, target, origin + offset);
        }
    }
}

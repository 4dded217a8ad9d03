using Assets.Code;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Shows the entries of a virtual group moving out from the group's origin to their places, one
    /// after another in the group's order.
    /// </summary>
    public class VirtualElementOrderedMoveOutShowAnimation : VirtualElementShowAnimation
    {
        [SerializeField]
        private float delayBetweenElements = 0.05f;

        protected override float GetDelay(int order)
        {
            return delayBetweenElements * order;
        }

        protected override Assets.Code.Tween Prepare(VirtualElement element, GameObject target)
        {
            Vector3 place = target.transform.position;
            Vector3 origin = virtualGroup.transform.position;
            target.transform.position = new Vector3(origin.x, origin.y, place.z);
            return new PositionTween(TweenPositionMode.Global, place, time);
        }
    }
}

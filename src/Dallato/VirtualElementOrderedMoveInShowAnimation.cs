using Assets.Code;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Shows the entries of a virtual group moving in to their places from Delta away, one after
    /// another in the group's order. An entry's CustomData under DELTA_REPLACE_PARAMETER (a Vector3)
    /// moves that entry in from there instead.
    /// </summary>
    public class VirtualElementOrderedMoveInShowAnimation : VirtualElementShowAnimation
    {
        public const string DELTA_REPLACE_PARAMETER = "moveInDelta";

        [SerializeField]
        private Vector3 delta = new Vector3(0f, -1f, 0f);
        [SerializeField]
        private float delayBetweenElements = 0.05f;

        public Vector3 Delta
        {
            get { return delta; }
        }

        protected override float GetDelay(int order)
        {
            return delayBetweenElements * order;
        }

        protected override Assets.Code.Tween Prepare(VirtualElement element, GameObject target)
        {
            object replaced;
            Vector3 from = element.CustomData.TryGetValue(DELTA_REPLACE_PARAMETER, out replaced) ? (Vector3)replaced : delta;
            Vector3 place = TweenValue.GetPosition(TweenPositionMode.DallatoLocal, target);
            TweenValue.SetPosition(TweenPositionMode.DallatoLocal, target, place + from);
            return new PositionTween(TweenPositionMode.DallatoLocal, place, time);
        }
    }
}

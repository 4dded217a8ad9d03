using UnityEngine;

namespace Dallato.Input.Events
{
    /// <summary>
    /// A fling on an object: the speed and direction of the sweep when the touch was let go.
    /// </summary>
    public class FlingInfo
    {
        public FlingInfo(Vector2 velocity)
        {
            Velocity = velocity;
        }

        /// <summary>
        /// World units per second.
        /// </summary>
        public Vector2 Velocity { get; private set; }

        /// <summary>
        /// The sweep went more sideways than up or down.
        /// </summary>
        public bool IsHorizontal
        {
            get { return Mathf.Abs(Velocity.x) > Mathf.Abs(Velocity.y); }
        }
    }
}

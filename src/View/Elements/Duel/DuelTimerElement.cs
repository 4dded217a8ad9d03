using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    /// <summary>
    /// The time left in a duel, counting down to its end.
    /// </summary>
    public class DuelTimerElement : MonoBehaviour
    {
        [SerializeField] private TimerTextContent timeLeft;

        /// <summary>
        /// The duel's end, on Timer.TimeFromStart's clock.
        /// </summary>
        public void Setup(float endTimestamp)
        {
            timeLeft.Timestamp = endTimestamp;
        }
    }
}

using UnityEngine;

namespace Assets.Code.Model
{
    /// <summary>
    /// A moment given by the server as seconds from now, kept as a point on the real-time clock
    /// (Time.realtimeSinceStartup), so timers count down to it without further updates.
    /// </summary>
    public class TimeModel
    {
        /// <summary>
        /// The moment on Time.realtimeSinceStartup's clock.
        /// </summary>
        public float Timestamp { get; }

        private TimeModel(float timestamp)
        {
            Timestamp = timestamp;
        }

        public static TimeModel FromSecondsFromNow(int seconds)
        {
            return new TimeModel(Time.realtimeSinceStartup + seconds);
        }

        /// <summary>
        /// A moment that many seconds ago.
        /// </summary>
        public static TimeModel FromSecondsFromNowPast(int seconds)
        {
            return new TimeModel(Time.realtimeSinceStartup - seconds);
        }
    }
}

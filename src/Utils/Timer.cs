using UnityEngine;

namespace Assets.Code.Utils
{
    public static class Timer
    {
        /// <summary>
        /// Seconds since the application started.
        /// </summary>
        public static float TimeFromStart
        {
            get { return Time.realtimeSinceStartup; }
        }
    }
}

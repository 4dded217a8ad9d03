using UnityEngine;

namespace Assets.Code.StaticDebug
{
    /// <summary>
    /// Collects, from anywhere in the game, what a debug report needs about the session: here, into the log.
    /// </summary>
    public static class StaticDebugCollector
    {
        public static void NotifyLogin(int playerId)
        {
            Debug.Log("[StaticDebug] logged in, player id " + playerId);
        }
    }
}

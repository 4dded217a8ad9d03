using System;

namespace Assets.Code.Utils.Logging
{
    /// <summary>
    /// The game's log: each line carries the tag of the part that writes it. The context (the object writing) is
    /// not printed.
    /// </summary>
    public static class Log
    {
        public static void Debug(object context, string tag, string message)
        {
            UnityEngine.Debug.Log("[" + tag + "] " + message);
        }

        public static void Info(object context, string tag, string message)
        {
            UnityEngine.Debug.Log("[" + tag + "] " + message);
        }

        public static void Warning(object context, string tag, string message)
        {
            UnityEngine.Debug.LogWarning("[" + tag + "] " + message);
        }

        public static void Error(object context, string tag, string message)
        {
            UnityEngine.Debug.LogError("[" + tag + "] " + message);
        }

        public static void Exception(object context, string tag, string message, Exception exception)
        {
            UnityEngine.Debug.LogError("[" + tag + "] " + message + ": " + exception);
        }
    }
}

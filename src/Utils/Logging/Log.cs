namespace Assets.Code.Utils.Logging
{
    public static class Log
    {
        public static void Warning(object context, string tag, string message)
        {
            UnityEngine.Debug.LogWarning("[" + tag + "] " + message);
        }
    }
}

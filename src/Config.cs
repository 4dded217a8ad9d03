namespace Assets.Code
{
    /// <summary>
    /// Values built into the client.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// The key the store checks purchase signatures with. A placeholder: the stand-in store checks none.
        /// </summary>
        public const string GooglePlayPublicKey = "PLACEHOLDER-NOT-A-REAL-PUBLIC-KEY";

        /// <summary>
        /// Whether the client is built for the players' servers. It is not: it runs against the server stand-in, and
        /// the testing aids (such as finishing the story quest at once) are shown.
        /// </summary>
        public const bool ProductionEnvironment = false;
    }
}

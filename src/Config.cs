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
    }
}

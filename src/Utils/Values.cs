namespace Assets.Code.Utils
{
    /// <summary>
    /// How values are written for the player.
    /// </summary>
    public static class Values
    {
        /// <summary>
        /// A bonus in percent, as "+12.5%".
        /// </summary>
        public static string GetAddPercentText(string value)
        {
            return Lockit.Values.GetAddPercentText(value);
        }
    }
}

namespace Assets.Code.Managers.Analytics
{
    /// <summary>
    /// A link the game was opened through: the link, where it points, and who referred the player.
    /// </summary>
    public class AppLinkDataModel
    {
        public string Url { get; set; }

        public string TargetUrl { get; set; }

        public string Referral { get; set; }

        /// <summary>
        /// Whether the link was filled in; one that was not is left out of the login.
        /// </summary>
        public bool IsInitialized
        {
            get { return !string.IsNullOrEmpty(Url); }
        }
    }
}

// Stand-in for the Unity engine (Unity Ads: Advertisement): an ad service that never has an ad. No placement is ever
// ready, so no ad is shown and no reward is given for one.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;

        /// <summary>
        /// No ad is ever ready, so showing one fails at once.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(ShowResult.Failed);
        }
    }
}

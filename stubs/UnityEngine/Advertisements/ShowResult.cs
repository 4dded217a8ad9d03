// Stand-in for the Unity engine (Unity Ads: ShowResult): how showing an ad ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Finished
    }
}

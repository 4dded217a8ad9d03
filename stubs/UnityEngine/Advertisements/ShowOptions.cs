// Stand-in for the Unity engine (Unity Ads: ShowOptions): what to do once an ad has been shown.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}

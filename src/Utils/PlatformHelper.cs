using Assets.Code.Model.Proto;
using UnityEngine;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Matches the platforms content gives settings for with the one the game runs on.
    /// </summary>
    public static class PlatformHelper
    {
        public static RuntimePlatform Convert(PlatformEnumProto platform)
        {
            switch (platform)
            {
                case PlatformEnumProto.IOS:
                    return RuntimePlatform.IPhonePlayer;
                case PlatformEnumProto.WEBGL:
                    return RuntimePlatform.WebGLPlayer;
                default:
                    return RuntimePlatform.Android;
            }
        }

        /// <summary>
        /// Desktop players and the editor take the Android settings, the platform they are built
        /// against.
        /// </summary>
        public static RuntimePlatform Current
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                    case RuntimePlatform.WebGLPlayer:
                        return Application.platform;
                    default:
                        return RuntimePlatform.Android;
                }
            }
        }
    }
}

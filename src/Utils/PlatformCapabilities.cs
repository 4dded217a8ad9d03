using UnityEngine;

namespace Assets.Code.Utils {
    public static class PlatformCapabilities {
        /// <summary>
        /// The folder that the asset bundles built for a platform are served from.
        /// </summary>
        public static string GetAssetBundlePlatformPrefix(RuntimePlatform platform) {
            // The names are lowercase folder names and must match where the bundles are served.
            switch (platform) {
                case RuntimePlatform.Android:
                    return "android";
                case RuntimePlatform.IPhonePlayer:
                    return "ios";
                case RuntimePlatform.WindowsPlayer:
                // Editors share the folder of their player platform.
                case RuntimePlatform.WindowsEditor:
                    return "windows";
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                    return "osx";
                case RuntimePlatform.WebGLPlayer:
                    return "webgl";
                default:
                    // Any other platform, Linux included, gets the linux folder.
                    return "linux";
            }
        }
    }
}

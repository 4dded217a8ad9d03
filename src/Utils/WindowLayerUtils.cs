using Assets.Code.Enums;

namespace Assets.Code.Utils
{
    public static class WindowLayerUtils
    {
        /// <summary>
        /// The tag of the scene object that a layer's windows are put under, e.g. "WINDOW_LAYER".
        /// </summary>
        public static string GetWindowLayerTag(WindowLayer layer)
        {
            return layer + "_LAYER";
        }
    }
}

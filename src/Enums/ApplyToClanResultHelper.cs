using Assets.Code.Utils;

namespace Assets.Code.Enums
{
    /// <summary>
    /// What the player is told of an answer to an application to a clan.
    /// </summary>
    public static class ApplyToClanResultHelper
    {
        /// <summary>
        /// The translated sentence of the answer, under the lockit id "applyToClanResult" followed by its name.
        /// </summary>
        public static string GetTranslation(ApplyToClanResult result)
        {
            return Lockit.GetLockit("applyToClanResult" + result);
        }
    }
}

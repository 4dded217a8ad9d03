using System.Collections.Generic;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// A booster that opens after a waiting time, or at once for its unlock price.
    /// </summary>
    public class TimedBoosterContentModel : ModelItemContentModel, AbstractBoosterContentModel
    {
        /// <summary>
        /// Holds the per-fishery and per-league parameters, resolved against the shared
        /// boosterParams dictionary.
        /// </summary>
        private readonly BoosterParamsPack paramsPack;

        public TimedBoosterContentModel(TimedBoosterMsg msg, IDictionary<string, BoosterParamsContentModel> boosterParams)
            : base(msg.id, msg.translationId, msg.smallIconAssetBundleEntry, msg.largeIconAssetBundleEntry, msg.modelAssetBundleEntry)
        {
            paramsPack = new BoosterParamsPack(msg.paramsPack, boosterParams);
            // The price for opening the booster at once instead of waiting.
            UnlockPrice = new SinglePriceContentModel(msg.unlockPrice);
        }

        public SinglePriceContentModel UnlockPrice { get; }

        /// <summary>
        /// Parameters can differ by fishery and by league; both lookups go through the same params
        /// pack.
        /// </summary>
        public BoosterParamsContentModel GetParamsForFishery(string fisheryId)
        {
            return paramsPack.GetParamsForFishery(fisheryId);
        }

        public BoosterParamsContentModel GetParamsForLeague(string leagueId)
        {
            return paramsPack.GetParamsForLeague(leagueId);
        }
    }
}

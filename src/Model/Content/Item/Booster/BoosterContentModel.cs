using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class BoosterContentModel : ModelItemContentModel, AbstractBoosterContentModel
    {
        public BoosterContentModel(BoosterMsg booster, IDictionary<string, BoosterParamsContentModel> boosterParams)
            : base(booster.id, booster.translationId, booster.smallIconAssetBundleEntry, booster.largeIconAssetBundleEntry, booster.modelAssetBundleEntry)
        {
            paramsPack = new BoosterParamsPack(booster.paramsPack, boosterParams);
            // Falls back to the large icon when no pack element icon is given.
            packIcon = booster.packElementIconAssetBundleEntry != null ? AssetBundleEntryModel.Create(booster.packElementIconAssetBundleEntry) : LargeIcon;
        }

        /// <summary>
        /// default paramsPack for this booster
        /// </summary>
        public BoosterParamsContentModel DefaultParams => paramsPack.DefaultParams;

        /// <summary>
        /// Returns BoosterParams associated with given fishery, or null if there is no specific one.
        /// If more than one params are associated with given fishery,
        /// the one ordered closest to the beggining is returned.
        /// </summary>
        /// <param name="fisheryId">fishery identifier</param>
        /// <returns>params for fishery, or null</returns>
        public BoosterParamsContentModel GetParamsForFishery(string fisheryId)
        {
            return paramsPack.GetParamsForFishery(fisheryId);
        }

        /// <summary>
        /// Returns BoosterParams associated with given league, or defaultParams if there is no specific one.
        /// If more than one params are associated with given league,
        /// the one ordered closest to the beggining is returned.
        /// </summary>
        /// <param name="leagueId">league identifier</param>
        /// <returns>params for league, or default</returns>
        public BoosterParamsContentModel GetParamsForLeague(string leagueId)
        {
            return paramsPack.GetParamsForLeague(leagueId);
        }
        private BoosterParamsPack paramsPack;

        public override AssetBundleEntryModel PackIcon => packIcon;
        private AssetBundleEntryModel packIcon;
        
        public BoosterParamsPack ParamsPack => paramsPack;
    }
}

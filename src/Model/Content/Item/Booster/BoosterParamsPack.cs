/*
 * Picks booster params per fishery or per league, with ids resolved at construction against the
 * full booster params dictionary. A league without its own entry falls back to DefaultParams,
 * while a fishery without one gets null.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class BoosterParamsPack
    {
        public BoosterParamsPack(BoosterParamsPackMsg msg, IDictionary<string, BoosterParamsContentModel> boosterParams)
        {
            // An empty defaultParamsId means there is no default, so league lookups may return
            // null. Duplicate ids in either list make ToDictionary throw, as does an unknown
            // paramsId.
            DefaultParams = msg.defaultParamsId != "" ? boosterParams[msg.defaultParamsId] : null;
            FisheryParams = msg.paramsForFishery.ToDictionary(paramMsg => paramMsg.id,
                paramMsg => boosterParams[paramMsg.paramsId]);
            LeagueParams = msg.paramsForLeague.ToDictionary(paramMsg => paramMsg.id,
                paramMsg => boosterParams[paramMsg.paramsId]);
        }

        public BoosterParamsContentModel DefaultParams { get; private set; }

        public bool SpecifiedForLeagues
        {
            get { return LeagueParams.Count > 0; }
        }
        
        private Dictionary<string, BoosterParamsContentModel> FisheryParams { get; set; }
        private Dictionary<string, BoosterParamsContentModel> LeagueParams { get; set; }

        public BoosterParamsContentModel GetParamsForFishery(string fisheryId)
        {
            return !FisheryParams.ContainsKey(fisheryId) ? null : FisheryParams[fisheryId];
        }

        /// <summary>
        /// The argument is looked up as a key in LeagueParams, not FisheryParams.
        /// </summary>
        public BoosterParamsContentModel GetParamsForLeague(string fisheryId)
        {
            return !LeagueParams.ContainsKey(fisheryId) ? DefaultParams : LeagueParams[fisheryId];
        }
    }
}

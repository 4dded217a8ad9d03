/*
 * Describes one clan league: its prestige point range, name and icon. It also holds a table of
 * prestige points per event place, built from a separate message.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Content.Clans
{
    public class ClanLeagueContentModel
    {
        public string Id { get; }

        public MinMaxModel PrestigePointsRange { get; }

        public string Name { get; }

        public AssetBundleEntryModel Icon { get; }

        private readonly Dictionary<int, int> prestigePointsForPlaceInEvent;


        public ClanLeagueContentModel(ClanLeagueMsg msg, PrestigePointsLeagueMsg pointsForPlaces)
        {
            Id = msg.id;
            PrestigePointsRange = new MinMaxModel(msg.min, msg.max);
            Name = msg.name;
            Icon = AssetBundleEntryModel.Create(msg.icon);
            // ToDictionary throws ArgumentException if the ranking map repeats a place id.
            prestigePointsForPlaceInEvent = pointsForPlaces.clanEventRankingMap.ToDictionary(r => r.id, r => r.points);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a place absent from clanEventRankingMap, so callers may
        /// pass only configured places.
        /// </summary>
        public int GetPrestigePointsForPlaceInEvent(int place)
        {
            return prestigePointsForPlaceInEvent[place];
        }
    }
}

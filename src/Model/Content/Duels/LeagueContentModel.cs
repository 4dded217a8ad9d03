/*
 * Describes one duel league on top of an icon item. It holds the lowest fishery the league needs,
 * its point range, its number in the league order, whether it is the highest league, and a win
 * reward. Per-rarity limits on clan lure requests are built from the message into a dictionary
 * keyed by rarity. CanRequestLure checks that dictionary leniently, while GetRequestLimit reads it
 * strictly.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Duels
{
    public class LeagueContentModel : IconItemContentModel
    {
        private FisheryContentModel minimalFishery;
        private MinMaxModel pointsRange;
        /// <summary>
        /// This empty initializer is replaced by the dictionary built in the constructor.
        /// </summary>
        private Dictionary<LureRarity, ClanLureRequestLimitContentModel> rarityToClanLureRequest
            = new Dictionary<LureRarity, ClanLureRequestLimitContentModel>();

        public FisheryContentModel MinimalFishery
        {
            get { return minimalFishery; }
        }
        public MinMaxModel PointsRange
        {
            get { return pointsRange; }
        }
        public int Number { get; }
        public bool IsHighestLeague { get; }
        public RewardContentModel WinReward { get; }


        public LeagueContentModel(LeagueMsg msg, FisheryContentModel minimalFishery, int number, bool isHighest,
            RewardContentModel winReward)
            : base(msg.id, msg.translationId, AssetBundleEntryModel.Create(msg.smallIcon),
                AssetBundleEntryModel.Create(msg.largeIcon))
        {
            this.minimalFishery = minimalFishery;
            pointsRange = new MinMaxModel(msg.pointRange);
            Number = number;
            IsHighestLeague = isHighest;
            WinReward = winReward;

            // Two limits with the same rarity make ToDictionary throw ArgumentException.
            rarityToClanLureRequest = msg.clanLureRequests.limitsPerRarity.Select(l => new ClanLureRequestLimitContentModel(l))
                .ToDictionary(l => l.Rarity, l => l);
        }

        public bool CanRequestLure(LureRarity rarity)
        {
            ClanLureRequestLimitContentModel value;

            // A rarity with no configured limit cannot be requested.
            if (!rarityToClanLureRequest.TryGetValue(rarity, out value))
            {
                return false;
            }

            // A configured amount of zero or less also blocks requests; for example, RequestAmount
            // 0 returns false.
            return value.RequestAmount > 0;
        }

        public ClanLureRequestLimitContentModel GetRequestLimit(LureRarity rarity)
        {
            // Throws KeyNotFoundException for a rarity with no limit. If CanRequestLure has
            // returned true for that rarity, the key is present.
            return rarityToClanLureRequest[rarity];
        }
    }
}

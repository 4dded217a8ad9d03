/*
 * A scheduled event, which may hold several baskets. The message's basket entries are reduced to
 * their ids, in order, and handed to BaseEventContentModel to resolve against the shared tables.
 * Type reports SCHEDULED.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventContentModel : BaseEventContentModel
    {
        public ShortEventContentModel(ShortEventMsg proto, IReadOnlyDictionary<string, ShortEventBasketMsg> allBaskets, 
                                      List<ShortEventThresholdMsg> allThreshold, IDictionary<string, RewardContentModel> rewards,
                                      List<ShortEventRankingContentModel> rankings, IReadOnlyDictionary<string, List<ShortEventGoalContentModel>> allGoals)
            : base(proto.id, proto.titleId, proto.levelDifficulty, proto.baskets.ConvertAll(b => b.id).ToList(), 
                   allBaskets, allThreshold, rewards, rankings, allGoals, proto.showPriority)
        {
           
        }

        public override InGameEventType Type => InGameEventType.SCHEDULED;
    }
}

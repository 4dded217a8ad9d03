/*
 * A fishery event is an event with a single basket. The message's one basketId is wrapped in a
 * one-element list and handed, with the shared tables, to BaseEventContentModel, which builds that
 * basket. Type reports FISHERY.
 */
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class FisheryEventContentModel : BaseEventContentModel
    {
        public FisheryEventContentModel(FisheryEventMsg proto, IReadOnlyDictionary<string, ShortEventBasketMsg> allBaskets, List<ShortEventThresholdMsg> allThreshold, 
                                        IDictionary<string, RewardContentModel> rewards, List<ShortEventRankingContentModel> rankings, 
                                        IReadOnlyDictionary<string, List<ShortEventGoalContentModel>> allGoals) 
            : base(proto.id, proto.titleId, proto.levelDifficulty, new List<string> { proto.basketId }, allBaskets, allThreshold, rewards, rankings, allGoals, proto.showPriority)
        {}

        public override InGameEventType Type => InGameEventType.FISHERY;
    }   
}

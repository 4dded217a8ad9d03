/*
 * Shared base for event content. It holds the id, title key, difficulty and display priority, and
 * builds one ShortEventBasket per basket id. It does this by looking each id up in the full basket
 * table and passing the shared thresholds, rankings, rewards and goals along. Subclasses supply
 * only the Type.
 */
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public abstract class BaseEventContentModel: EventContentModel
    {
        protected BaseEventContentModel(string id, string titleId, int difficulty, List<string> baskets, IReadOnlyDictionary<string, 
                                        Proto.Content.ShortEventBasketMsg> allBaskets, List<Proto.Content.ShortEventThresholdMsg> allThresholds,
                                        IDictionary<string, RewardContentModel> rewards, List<ShortEventRankingContentModel> rankings,
                                        IReadOnlyDictionary<string, List<ShortEventGoalContentModel>> allGoals, int showPriority )
        {
            Id = id;
            TitleId = titleId;
            Difficulty = difficulty;
            // Baskets keep the order of the id list. An id missing from allBaskets throws
            // KeyNotFoundException, so construction fails as a whole.
            Baskets = baskets.ConvertAll(t => new ShortEventBasket(allBaskets[t], allThresholds, rankings, rewards, allGoals));
            ShowPriority = showPriority;
        }

        public string Id { get; }

        public string TitleId { get; }

        public int Difficulty { get; }

        public List<ShortEventBasket> Baskets{ get; }

        public int ShowPriority { get; }

        public abstract InGameEventType Type { get; }
    }
}

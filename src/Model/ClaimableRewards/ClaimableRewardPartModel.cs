using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A part of a reward and the items it gives, in the order they are shown; a part that opens a
    /// booster tells which, with a description of what it gave.
    /// </summary>
    public class ClaimableRewardPartModel
    {
        public ClaimableRewardPartModel(List<ClaimableRewardItemModel> items, AbstractBoosterContentModel booster = null, ParametrizedTranslationModel description = null)
        {
            Items = items;
            BoosterInfo = booster;
            Description = description ?? new ParametrizedTranslationModel(new ParametrizedTranslationMsg());
        }

        public List<ClaimableRewardItemModel> Items { get; }

        /// <summary>
        /// The booster the part opens; null for a part that opens none.
        /// </summary>
        public AbstractBoosterContentModel BoosterInfo { get; }

        /// <summary>
        /// Not set when the part has no description.
        /// </summary>
        public ParametrizedTranslationModel Description { get; }

        /// <summary>
        /// The items as the summary shows them: the cards of one lure in one item, at the place of the
        /// first.
        /// </summary>
        public List<ClaimableRewardItemModel> GetItemsToSummary()
        {
            var lureIds = new HashSet<string>();
            return Items.Where(item => item.Lure == null || lureIds.Add(item.Lure.Id)).ToList();
        }

        /// <summary>
        /// The cards of the lure that the part's items give together.
        /// </summary>
        public int GetGainedLureAmount(LureModel lure)
        {
            return Items.Where(item => item.Lure != null && item.Lure.Id == lure.Id).Sum(item => item.Amount);
        }
    }
}

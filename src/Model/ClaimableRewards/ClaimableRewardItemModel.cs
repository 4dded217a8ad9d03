using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Player;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// One thing a reward gives: a pack element of its content with the amount given.
    /// </summary>
    public class ClaimableRewardItemModel
    {
        private readonly PackElementContentModel pack;
        private readonly AbstractBoosterContentModel booster;

        /// <summary>
        /// A timed booster's pack element does not hold its booster, so it is given with it.
        /// </summary>
        public ClaimableRewardItemModel(PackElementContentModel pack, int amount, AbstractBoosterContentModel booster = null)
        {
            this.pack = pack;
            this.booster = booster;
            Amount = amount;
        }

        public string TranslationId
        {
            get { return pack.TranslationId; }
        }

        public int Amount { get; }

        public AssetBundleEntryModel LargeIcon
        {
            get { return pack.LargeIcon; }
        }

        /// <summary>
        /// The booster the item gives, or null when it gives none.
        /// </summary>
        public AbstractBoosterContentModel Booster
        {
            get { return booster ?? (pack as BoosterPackElementContentModel)?.Booster; }
        }

        /// <summary>
        /// The player's rod the item gives, or null; the rewards the server reports give none.
        /// </summary>
        public RodModel Rod
        {
            get { return (this as ClaimableRewardItemModel<RodModel>)?.Item; }
        }

        /// <summary>
        /// The player's lure the item gives cards of, or null.
        /// </summary>
        public LureModel Lure
        {
            get { return (this as ClaimableRewardItemModel<LureModel>)?.Item; }
        }

        public bool IsPremiumExtendedGear
        {
            get { return pack.Type == PackElementType.PREMIUM || pack.Type == PackElementType.PREMIUM_GEAR; }
        }

        public bool IsSC
        {
            get { return IsResource(ResourceType.SOFT_CURRENCY); }
        }

        public bool IsHC
        {
            get { return IsResource(ResourceType.HARD_CURRENCY); }
        }

        public bool IsBuff
        {
            get { return pack.Type == PackElementType.BUFF; }
        }

        private bool IsResource(ResourceType type)
        {
            var resource = pack as ResourcePackElementContentModel;
            return resource != null && resource.ResourceType == type;
        }
    }
}

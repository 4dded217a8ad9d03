using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Item;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The player's cards of one lure: how many, the upgrade level reached, and whether the lure is
    /// new, equipped, locked or visible.
    /// </summary>
    public class LureModel : ModelContentItemModel<LureContentModel>
    {
        private int level;
        private bool isNew;
        private bool isEquipped;
        private LockModel lureLock = new LockModel(null);
        private SingleFishVisibilityModel visibility;

        public LureModel(ContentModel content, LureContentModel contentItem) : base(contentItem)
        {
            Limit = new LureLimitModel(contentItem);
        }

        public void Update(Lure lure)
        {
            Lock();
            Amount = lure.amount;
            Limit.UpdateUseAmount(lure.amount);
            UpdateValue(ref level, lure.level);
            UpdateValue(ref isNew, lure.isNew);
            Unlock();
        }

        public void Update(TimeLimitedLureInfo limit)
        {
            Limit.Update(limit);
        }

        public LureLimitModel Limit { get; }

        public LureContentModel Content
        {
            get { return contentItem; }
        }

        public FishContentModel Fish
        {
            get { return contentItem.Fish; }
        }

        public LureRarity Rarity
        {
            get { return contentItem.Rarity; }
        }

        public AssetBundleEntryModel FishIcon
        {
            get { return contentItem.FishIcon; }
        }

        public string NameText
        {
            get { return contentItem.NameText; }
        }

        /// <summary>
        /// Upgrade levels count from 0, as the content's upgrade list does.
        /// </summary>
        public int Level
        {
            get { return level; }
        }

        /// <summary>
        /// The level as the player sees it, counting from 1.
        /// </summary>
        public int ShowLevel
        {
            get { return level + 1; }
        }

        /// <summary>
        /// The number of levels, which is the last level as the player sees it (ShowLevel).
        /// </summary>
        public int MaxLevel
        {
            get { return contentItem.Upgrades.MaxLevel + 1; }
        }

        public LureUpgradeContentModel CurrentUpgrade
        {
            get { return contentItem.Upgrades.GetUpgrade(level); }
        }

        /// <summary>
        /// The lure can be fused into the next level: one exists and the cards for it are held.
        /// </summary>
        public bool IsUpgradeable
        {
            get { return level < contentItem.Upgrades.MaxLevel && Amount >= contentItem.Upgrades.GetUpgrade(level + 1).FusionQuantity; }
        }

        public bool IsNew
        {
            get { return isNew; }
        }

        public bool IsEquipped
        {
            get { return isEquipped; }
            set { UpdateValue(ref isEquipped, value); }
        }

        public LockModel LureLock
        {
            get { return lureLock; }
            set
            {
                lureLock = value;
                SignalUpdate();
            }
        }

        /// <summary>
        /// False until the lure's fish has been set up as visible.
        /// </summary>
        public bool IsFishVisible
        {
            get { return visibility != null && visibility.IsVisible; }
        }

        internal void SetVisibility(SingleFishVisibilityModel visibility)
        {
            this.visibility = visibility;
        }

        public override void Dispose()
        {
            Limit.Dispose();
            base.Dispose();
        }
    }
}

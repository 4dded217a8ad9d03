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
    /// new, equipped or locked.
    /// </summary>
    public class LureModel : ModelContentItemModel<LureContentModel>
    {
        private int level;
        private bool isNew;
        private bool isEquipped;
        private LockModel lureLock = new LockModel(null);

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
        /// The upgrade before the current one; there is none at level 0.
        /// </summary>
        public LureUpgradeContentModel PreviousUpgrade
        {
            get { return contentItem.Upgrades.GetUpgrade(level - 1); }
        }

        /// <summary>
        /// The upgrade the next fusion gives; there is none at the last level.
        /// </summary>
        public LureUpgradeContentModel NextUpgrade
        {
            get { return contentItem.Upgrades.GetUpgrade(level + 1); }
        }

        /// <summary>
        /// The lure can be fused into the next level when one exists and the cards for it are held.
        /// </summary>
        public UpgradeableStatus UpgradeableStatus
        {
            get
            {
                if (level >= contentItem.Upgrades.MaxLevel)
                {
                    return UpgradeableStatus.MAX_LEVEL;
                }
                return Amount >= NextUpgrade.FusionQuantity ? UpgradeableStatus.UPGRADEABLE : UpgradeableStatus.NOT_ENOUGH_CARDS;
            }
        }

        public bool IsUpgradeable
        {
            get { return UpgradeableStatus == UpgradeableStatus.UPGRADEABLE; }
        }

        /// <summary>
        /// Upgrade weights are in kg for a lure of one fish, otherwise in percent.
        /// </summary>
        public bool IsWeightValueAvailable
        {
            get { return contentItem.IsWeightValueAvailable; }
        }

        /// <summary>
        /// The player can fish with the lure: its cards are held, no lock keeps it and its time lasts.
        /// </summary>
        public bool IsAvailable
        {
            get { return Amount > 0 && !lureLock.Locked && Limit.Usable; }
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
        /// The visibility of the lure's fish is not kept: nothing reads it from the lure.
        /// </summary>
        internal void SetVisibility(SingleFishVisibilityModel visibility)
        {
        }

        public override void Dispose()
        {
            Limit.Dispose();
            base.Dispose();
        }
    }
}

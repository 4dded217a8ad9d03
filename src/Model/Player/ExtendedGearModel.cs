using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The player's gear: basic or premium, the perks in its slots, and whether its rods are all
    /// open to the player. The model and line shown follow the premium flag.
    /// </summary>
    public class ExtendedGearModel : BaseUpdatableModel, IExtendedGearModel
    {
        private readonly ExtendedGearContentModel contentItem;
        private bool isPremium;
        private bool rodsFullyUnlocked;

        public ExtendedGearModel(ExtendedGearContentModel contentItem, ContentModel content)
        {
            this.contentItem = contentItem;
            Perks = new List<BasePerkModel>();
        }

        /// <summary>
        /// Every perk id must name a content perk.
        /// </summary>
        public void Update(ExtendedGear gear, ContentModel content)
        {
            Lock();
            UpdateValue(ref isPremium, gear.isPremium);
            UpdateValue(ref rodsFullyUnlocked, gear.rodsFullyUnlocked);
            Perks = gear.perks.ConvertAll(proto =>
            {
                var perk = new BasePerkModel();
                perk.Update(content, proto);
                return perk;
            });
            SignalUpdate();
            Unlock();
        }

        public string Id
        {
            get { return contentItem.Id; }
        }

        public bool IsPremium
        {
            get { return isPremium; }
        }

        public bool RodsFullyUnlocked
        {
            get { return rodsFullyUnlocked; }
        }

        public List<BasePerkModel> Perks { get; private set; }

        public AssetBundleEntryModel AssetModel
        {
            get { return isPremium ? contentItem.PremiumAssetModel : contentItem.BasicAssetModel; }
        }

        public AssetBundleEntryModel LineModelAssetBundleEntry
        {
            get { return isPremium ? contentItem.PremiumLine : contentItem.BaseLine; }
        }
    }
}

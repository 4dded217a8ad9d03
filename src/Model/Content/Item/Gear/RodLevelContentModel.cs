using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Item.Gear
{
    /// <summary>
    /// Determines all models relative to level 
    /// </summary>
    public class RodLevelContentModel
    {
        /// <summary>
        /// value is the 1-based level number and maxValue is the total number of levels.
        /// </summary>
        public RodLevelContentModel(RodLevelMsg msg, int value, int maxValue, IDictionary<string, RodPropertyContentModel> properties, IDictionary<string,RodPropertiesBasketMsg> baskets)
        {
            Value = value;
            MaxValue = maxValue;
            LargeIcon = AssetBundleEntryModel.Create(msg.gearLargeIcon);
            SmallIcon = AssetBundleEntryModel.Create(msg.gearSmallIcon);
            AssetModel = AssetBundleEntryModel.Create(msg.gearModel);
            LineAssetModel = AssetBundleEntryModel.Create(msg.gearLine);
            RodsRequiredToEvolve = msg.rodsRequiredForEvolve;
            DPS = msg.dps;
            CriticalStrikeChance = msg.criticalStrikeChance;
            LineStrength = msg.lineStrength;
            StrikeDamage = msg.strikeDamage;

            // The HashSet drops properties listed more than once in the basket.
            HashSet<RodPropertyContentModel> allProperties = new HashSet<RodPropertyContentModel>();

            // The basket id and every element id must exist, or the indexer throws.
            baskets[msg.propertyBasket].properties.ForEach(p =>
            {
                allProperties.Add(properties[p.element]);
            });

            // The list follows HashSet enumeration order, not basket order.
            AllPossibleProperties = new List<RodPropertyContentModel>(allProperties);
        }
        /// <summary>
        /// Level value - starting by 1
        /// </summary>
        public int Value { get; }
        /// <summary>
        /// Max value for level
        /// </summary>
        public int MaxValue { get; }
        /// <summary>
        /// GearLargeIcon
        /// </summary>
        public AssetBundleEntryModel LargeIcon { get; }
        /// <summary>
        /// GearSmallIcon
        /// </summary>
        public AssetBundleEntryModel SmallIcon { get; }
        /// <summary>
        /// GearModel
        /// </summary>
        public AssetBundleEntryModel AssetModel { get; }
        /// <summary>
        /// GearLine
        /// </summary>
        public AssetBundleEntryModel LineAssetModel { get; }
        public int RodsRequiredToEvolve { get; }
        /// <summary>
        /// DPS
        /// </summary>
        public float DPS { get; }
        /// <summary>
        /// Critical strike chance
        /// </summary>
        public float CriticalStrikeChance { get; }
        /// <summary>
        /// Line strength
        /// </summary>
        public float LineStrength { get; }
        /// <summary>
        /// Strike damage
        /// </summary>
        public float StrikeDamage { get; }
        /// <summary>
        /// Get all posibble properties mapped to this rod level
        /// </summary>
        public List<RodPropertyContentModel> AllPossibleProperties { get; }
    }
}

using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Equipement
{
    /// <summary>
    /// One effect of a perk in a gear slot, with the value rolled for it.
    /// </summary>
    public class ExtendedGearPerkEffectModel
    {
        private ExtendedGearPerkEffectModel(ExtendedGearPerkEffectContentModel contentItem, float value)
        {
            ContentItem = contentItem;
            Value = value;
        }

        /// <summary>
        /// The effect type must be one the perk has.
        /// </summary>
        public ExtendedGearPerkEffectModel(ExtendedGearPerkContentModel perk, PerkEffectInfo info)
            : this(perk.GetEffect(info.perkType), info.effect)
        {
        }

        public ExtendedGearPerkEffectContentModel ContentItem { get; }

        public float Value { get; }

        /// <summary>
        /// A value drawn within the effect's range.
        /// </summary>
        public static ExtendedGearPerkEffectModel Random(ExtendedGearPerkContentModel perk, ExtendedGearPerkEffectType type)
        {
            ExtendedGearPerkEffectContentModel effect = perk.GetEffect(type);
            return new ExtendedGearPerkEffectModel(effect, UnityEngine.Random.Range(effect.EffectProperties.Min, effect.EffectProperties.Max));
        }
    }
}

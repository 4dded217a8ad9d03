/*
 * Pairs an effect type with its min/max properties by wrapping the message's effectProperties in a
 * MinMaxModel; one is built for each effect in a perk's constructor.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class ExtendedGearPerkEffectContentModel
    {
        public ExtendedGearPerkEffectType Type { get; private set; }

        public MinMaxModel EffectProperties { get; private set; }

        public ExtendedGearPerkEffectContentModel(ExtendedGearPerkEffectMsg msg)
        {
            Type = msg.effectType;
            EffectProperties = new MinMaxModel(msg.effectProperties);
        }
    }
}

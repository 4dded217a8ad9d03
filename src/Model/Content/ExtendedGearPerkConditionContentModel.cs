/*
 * Holds one perk condition as a type plus a string Value whose meaning depends on the type; for
 * FISH it is a key into the fish dictionary.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class ExtendedGearPerkConditionContentModel
    {
        public ExtendedGearPerkConditionType Type { get; private set; }

        public string Value { get; private set; }

        public ExtendedGearPerkConditionContentModel(ExtendedGearPerkConditionMsg msg)
        {
            Type = msg.conditionType;
            Value = msg.value;
        }
    }
}

using System;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Events;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Turns the enums of the messages into the game's own, and back, member by member name.
    /// </summary>
    public static class ProtoEnumUtils
    {
        public static ClanEventGoalType Convert(ClanEventGoalTypeEnumProto value)
        {
            return ByName<ClanEventGoalType>(value);
        }

        public static EventState Convert(EventStatusEnumProto value)
        {
            switch (value)
            {
                case EventStatusEnumProto.APPROACHING:
                    return EventState.Approaching;
                case EventStatusEnumProto.ACTIVE:
                    return EventState.Active;
                default:
                    // Every status other than APPROACHING and ACTIVE, unknown ones included, maps
                    // to Finished.
                    return EventState.Finished;
            }
        }

        public static ReelTensionPanelType Convert(ReelTypeEnumProto value)
        {
            return ByName<ReelTensionPanelType>(value);
        }

        public static RodPropertyModificatorDisplay Convert(RodModificatorDisplayEnumProto value)
        {
            return ByName<RodPropertyModificatorDisplay>(value);
        }

        public static PackElementType ToContentModel(this PackElementTypeEnumProto value)
        {
            return ByName<PackElementType>(value);
        }

        public static QualityLevel ToContentModel(this QualityLevelEnumProto value)
        {
            return ByName<QualityLevel>(value);
        }

        public static ResourceType ToContentModel(this ResourceTypeEnumProto value)
        {
            return ByName<ResourceType>(value);
        }

        public static ResourceTypeEnumProto ToProto(this ResourceType value)
        {
            // Both directions go by name, so renaming a member on one side breaks conversion.
            return ByName<ResourceTypeEnumProto>(value);
        }

        public static RewardedAdType ToContentModel(this RewardedAdTypeEnumProto value)
        {
            return ByName<RewardedAdType>(value);
        }

        public static RarityEnum ToContentModel(this RarityEnumProto value)
        {
            return ByName<RarityEnum>(value);
        }

        public static BuffType ToContentModel(this BuffTypeEnumProto value)
        {
            return ByName<BuffType>(value);
        }

        /// <summary>
        /// A fishery's BASIC lure counts as COMMON.
        /// </summary>
        public static RarityEnum Convert(this LureRarity rarity)
        {
            // BASIC is mapped before the by-name lookup; other rarities need a RarityEnum member
            // of the same name.
            return rarity == LureRarity.BASIC ? RarityEnum.COMMON : ByName<RarityEnum>(rarity);
        }

        /// <summary>
        /// Boxes the value as Enum; T must be an enum, or Enum.Parse throws.
        /// </summary>
        private static T ByName<T>(Enum value) where T : struct
        {
            // A name that T lacks throws ArgumentException, but an undefined number prints as
            // digits and passes through as that number.
            return (T) Enum.Parse(typeof(T), value.ToString());
        }
    }
}

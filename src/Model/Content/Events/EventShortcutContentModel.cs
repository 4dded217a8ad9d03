/*
 * Describes where an event goal's link leads: a shortcut type plus optional fish, lure, extended
 * gear and fishery ids that narrow the target screen. The static factories fill only the ids each
 * screen uses and leave the rest null. DescriptionId maps the type to the translation key for the
 * link label.
 */
using System;

namespace Assets.Code.Model.Content.Events
{
    public class EventShortcutContentModel
    {
        /// <summary>
        /// Stores the ids as given. Any of them may be null, and nothing checks that they fit the
        /// type.
        /// </summary>
        public EventShortcutContentModel(EventShortcutType type, string fishId, string lureId, string extendedGearId, string fisheryId)
        {
            Type = type;
            ShortcutFishId = fishId;
            ShortcutLureId = lureId;
            ShortcutExtendedGearId = extendedGearId;
            ShortcutFisheryId = fisheryId;
        }

        public static EventShortcutContentModel ToDuel()
        {
            return new EventShortcutContentModel(EventShortcutType.Duel, null, null, null, null);
        }

        /// <summary>
        /// The card album takes fish, lure and fishery ids but no gear id.
        /// </summary>
        public static EventShortcutContentModel ToCardAlbum(string fishId, string lureId, string fisheryId)
        {
            return new EventShortcutContentModel(EventShortcutType.CardAlbum, fishId, lureId, null, fisheryId);
        }

        public static EventShortcutContentModel ToShop()
        {
            return new EventShortcutContentModel(EventShortcutType.Shop, null, null, null, null);
        }

        public static EventShortcutContentModel ToClanWindow()
        {
            return new EventShortcutContentModel(EventShortcutType.ClanWindow, null, null, null, null);
        }

        /// <summary>
        /// The gear window takes fish, gear and fishery ids but no lure id.
        /// </summary>
        public static EventShortcutContentModel ToGearWindow(string fishId, string extendedGearId, string fisheryId)
        {
            return new EventShortcutContentModel(EventShortcutType.GearWindow, fishId, null, extendedGearId, fisheryId);
        }

        public static EventShortcutContentModel ToChallengeWindow()
        {
            return new EventShortcutContentModel(EventShortcutType.Challenge, null, null, null, null);
        }

        public static EventShortcutContentModel ToChampionshipsWindow()
        {
            return new EventShortcutContentModel(EventShortcutType.Championships, null, null, null, null);
        }   

        public EventShortcutType Type { get; }

        public string ShortcutFishId { get; }

        public string ShortcutLureId { get; }

        public string ShortcutExtendedGearId { get; }

        public string ShortcutFisheryId { get; }

        public string DescriptionId
        {
            get
            {
                // Mainscreen has a key here, but no factory in this class builds it; such a
                // shortcut must come from the public constructor.
                switch (Type)
                {
                    case EventShortcutType.CardAlbum: return "event_goal_link_card_album";
                    case EventShortcutType.Championships: return "event_goal_link_championships";
                    case EventShortcutType.GearWindow: return "event_goal_link_gear_window";
                    case EventShortcutType.ClanWindow: return "event_goal_link_clan_window";
                    case EventShortcutType.Shop: return "event_goal_link_shop";
                    case EventShortcutType.Mainscreen: return "event_goal_link_mainscreen";
                    case EventShortcutType.Duel: return "event_goal_link_duel";
                    case EventShortcutType.Challenge: return "event_goal_link_card_challenge";   
                    // Any unlisted type throws ArgumentException, including None, which
                    // ShortEventGoalContentModel.RecogniseShortcut assigns to unrecognised target
                    // types. Callers should check Type before reading DescriptionId.
                    default: throw new ArgumentException("Wrong shortcut type : " + Type);
                }
            }
        }  
    }
}

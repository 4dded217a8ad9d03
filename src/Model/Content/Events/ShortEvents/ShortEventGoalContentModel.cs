/*
 * Base for event goals. It stores the target, points and an optional contribution limit, wraps
 * each condition message in a condition model, and derives a shortcut from the target type plus
 * ids taken from RequiredId or the conditions. Description translates the title key, fills the
 * goal's own placeholders, then lets each condition fill its own in list order. Setup hands the
 * content model to the goal and every condition, which the placeholder lambdas need before
 * Description is read.
 */
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Events.ShortEvents
{  
    public abstract class ShortEventGoalContentModel : TranslatableEventPart
    {
        private readonly string titleTranslationId;
        /// <summary>
        /// Kept in message order. Description applies them in this order, and GetIdFromCondition
        /// returns the first one of a type.
        /// </summary>
        private readonly List<ShortEventConditionContentModel> conditions;

        protected ShortEventGoalContentModel(string goalId, string targetId, string targetType, string titleTranslationId, int points, int contributionLimit, List<EventConditionMsg> conditions) 
        {
            this.titleTranslationId = titleTranslationId;
            Points = points;
            this.conditions = conditions.ConvertAll(c => new ShortEventConditionContentModel( c.conditionType, c.condition));
            TargetId = targetId;
            TargetType = targetType;
            Id = goalId;

            ContributionLimit = contributionLimit;
            // -1 means no limit, so any other value, including 0, sets HashContributionLimit; for
            // example, a limit of 5 gives true.
            HashContributionLimit = contributionLimit != -1;

            // Runs before subclass constructors, so an overridden RequiredId still reads null here
            // and only condition ids reach this first shortcut.
            RecogniseShortcut();

            transformer.Add("{eg_points}", () => Points.ToString());
        }         

        public int Points { get; }

        public bool PointsSpecified
        {
            // Zero counts as unspecified, while a negative value counts as specified.
            get { return Points != 0; }
        }
        
        public string TargetId { get; }

        public string TargetType { get; }

        public string Id { get; }

        public int ContributionLimit { get; }

        public bool HashContributionLimit { get; }

        public EventShortcutContentModel Shortcut { get; private set; }

        /// <summary>
        /// Null by default. Overrides feed the fish, lure, gear and fishery ids of the shortcut.
        /// </summary>
        protected virtual string RequiredId { get { return null; } }

        private string RawDescription { get { return Utils.Lockit.GetLockit(titleTranslationId); } }

        public string Description
        {
            get
            {
                // The goal's own transformer runs first, then each condition's transformer runs on
                // the result in turn.
                var description = Translate(RawDescription);
                foreach (var condition in conditions)
                {
                    description = condition.Translate(description);
                }
                return description;
            }
        }

        public override void Setup(ContentModel contentModel)
        {
            base.Setup(contentModel);
            // Every condition needs the content model too, because its lambdas look items up in
            // it.
            conditions.ForEach(c => c.Setup(contentModel));
        }

        /// <summary>
        /// Returns false only for the wildcard "*"; any other id, including an empty string, counts
        /// as a concrete item. A null id throws.
        /// </summary>
        protected static bool IfContentItemId(string id)
        {
            return !id.Equals("*");
        }

        protected void RecogniseShortcut()
        {
            // Unlisted target types keep None, and None's DescriptionId throws.
            EventShortcutType shortcutType = EventShortcutType.None;

            switch (TargetType)
            {
                case "CHAMPIONSHIP":
                    shortcutType = EventShortcutType.Championships;
                    break;
                case "FISH_FISHERY":
                case "FISH_RARITY":
                case "FISH":
                case "LURE_FUSION_FISHERY":
                case "LURE_FUSION_LEVEL":
                case "LURE_FUSION_RARITY":
                case "LURE_FUSION":
                    shortcutType = EventShortcutType.CardAlbum;
                    break;
                case "PERK_RARITY":
                case "PERK_FISH":
                case "PERK_GEAR":
                case "PERK":
                case "ROD_REDRAW_PROPERTY_VALUE":
                case "ROD_EVOLVE":
                case "ROD_GET":
                    shortcutType = EventShortcutType.GearWindow;
                    break;
                case "CLAN_CHEST_OPEN":
                case "CLAN_HOOK_GAIN":
                case "CLAN_JOIN":
                case "LURE_DONATE":
                case "LURE_DONATE_ID":
                case "LURE_DONATE_RARITY":
                    shortcutType = EventShortcutType.ClanWindow;
                    break;
                case "LURE_GET":
                case "LURE_GET_RARITY":
                case "BOOSTER":
                    shortcutType = EventShortcutType.Shop;
                    break;
                case "DUEL":
                case "DUEL_STREAK":
                    shortcutType = EventShortcutType.Duel;
                    break;
                case "CHALLENGE":
                    shortcutType = EventShortcutType.Challenge;
                    break;
            }

            // All four ids are filled for every type, even when the shortcut screen does not use
            // them.
            Shortcut = new EventShortcutContentModel(shortcutType, GetFishId(), GetLureId(), GetExtendedGearId(), GetFisheryId());
        }

        private string GetFishId()
        {
            // A wildcard "*" falls through to the first FISH condition, so a FISH target with "*"
            // and a FISH condition valued "x" yields "x".
            if ((TargetType == "FISH" || TargetType == "PERK_FISH") && RequiredId != "*")
            {
                return RequiredId;
            }

            return GetIdFromCondition("FISH");
        }

        private string GetLureId()
        {
            // Unlike the fish case, a "*" lure id is returned as it is.
            if (TargetType == "LURE_FUSION")
            {
                return RequiredId;
            }

            return GetIdFromCondition("LURE");
        }

        private string GetExtendedGearId()
        {
            if (TargetType == "PERK_GEAR")
            {
                return RequiredId;
            }

            return GetIdFromCondition("GEAR");
        }

        private string GetFisheryId()
        {
            if (TargetType == "FISH_FISHERY")
            {
                return RequiredId;
            }
            // A FISHERY condition wins. ROD_FISHERY is used only when no FISHERY condition exists
            // or its value is null.
            return GetIdFromCondition("FISHERY") ?? GetIdFromCondition("ROD_FISHERY");
        }

        private string GetIdFromCondition(string condition)
        {
            // Null when no condition has that type.
            return conditions.Find(c => c.conditionType == condition)?.condition;
        }
    }
}

/*
 * Turns one goal condition, made of a type and a raw value, into description placeholders chosen
 * by condition type. Lookups in content and Lockit run inside lambdas, so they read the inherited
 * content only when the text is translated. The owning goal forwards Setup to each condition.
 * Unknown types add no placeholder but still keep their type and value, which goals read when
 * building shortcut ids.
 */
using Assets.Code.Utils;
using TextTransformer = Assets.Code.Utils.TextTransformer;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventConditionContentModel : TranslatableEventPart
    {
        /// <summary>
        /// Compared against the literal type names below and by ShortEventGoalContentModel when it
        /// extracts shortcut ids.
        /// </summary>
        public readonly string conditionType;
        public readonly string condition;

        public ShortEventConditionContentModel(string type, string value) 
            : base()
        {
            conditionType = type;
            condition = value;

            switch (conditionType)
            {
                case "FISHERY":
                    transformer.Add("{ec_fishery}", () => content.GetFishery(condition).Name);
                    break;
                // Weight and points conditions insert the raw value text unchanged.
                case "WEIGHT_BIGGER":
                    transformer.Add("{ec_weight_bigger}", () => condition);
                    break;
                case "WEIGHT_SMALLER":
                    transformer.Add("{ec_weight_smaller}", () => condition);
                    break;
                case "POINTS":
                    transformer.Add("{ec_fish_points}", () => condition);
                    break;
                case "STARS":
                    // The star count is one more than the size category's FishSize value, so a
                    // value of 2 shows 3.
                    transformer.Add("{ec_fish_stars}", () => content.GetFishSizeCategory(condition).StarsCount.ToString());
                    transformer.Add("{ec_fish_stars_translation}", () => Lockit.GetLockit(content.GetFishSizeCategory(condition).TranslationId));
                    break;
                case "GEAR":
                    transformer.Add("{ec_gear}", () => Utils.Lockit.GetLockit(content.GetExtendedGear(condition).TranslationId));
                    break;
                case "RARITY":
                    // The rarity value itself is used as the translation key.
                    transformer.Add("{ec_rarity}", () => Utils.Lockit.GetLockit(condition));
                    break;
                case "FISH":
                    transformer.Add("{ec_fish}", () => Lockit.GetLockit(content.GetFish(condition).TranslationId));
                    break;
            }
        }
    }
}

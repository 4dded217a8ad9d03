/*
 * Wraps one rod property value with its content definition, from either a server property or a
 * forced content property. Value text, icon, price and precision come from the content item, while
 * the raw value, tag set key and super flag are held here. Translation builds a fresh
 * parameterized translation on each read, filling the tag name parameter with localized tags.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Item;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Player
{
    public class RodPropertyModel : TranslatableContentItemModel<RodPropertyContentModel>
    {
        private string tagSet;

        public RodPropertyModel(RodProperty property, RodPropertyContentModel contentItem) : base(contentItem)
        {
            RawValue = property.value;
            tagSet = property.tagsKey;
            // Server properties are never super; only forced properties carry that flag.
            IsSuper = false;
        }

        public RodPropertyModel(ForcedRodPropertyContentModel property, RodPropertyContentModel contentItem) : base(contentItem)
        {
            RawValue = property.Value;
            tagSet = property.TagsKey;
            IsSuper = property.IsSuper;
        }

        public List<string> Tags => contentItem.GetTagSet(tagSet);
        public float RawValue { get; private set; }
        public string ValueText => ToValueText(RawValue);
        public AssetBundleEntryModel Icon => contentItem.ModificatorIcon;
        public PriceContentModel RedrawPrice => contentItem.RedrawPrice;
        public string DescriptionId => contentItem.DescriptionId;
        public string Description => contentItem.Description;
        public float Precision => contentItem.Precision;
        public bool IsIntegerPrecision => contentItem.IsIntegerPrecision;
        public bool IsSuper { get; private set; }

        public ParametrizedTranslationModel Translation
        {
            get
            {
                var translation = new ParametrizedTranslationModel(contentItem.Translation);
                var tags = "";
                // Tags are joined as ", a, b" and the leading two characters cut; with no tags the
                // parameter is not added.
                Tags.ForEach((t) => tags += ", " + Lockit.GetLockit(t));
                if (tags.Length > 0)
                {
                    tags = tags.Substring(2);
                    translation.AddRawParameter("{tag_name}", tags);
                }
                return translation;
            }
        }

        public void Update(RodProperty property)
        {
            // Only the value changes on update; the tag set and super flag stay as constructed.
            RawValue = property.value;
            SignalUpdate();
        }

        public string ToValueText(float rawValue) => RodPropertyContentModel.ToValueText(rawValue, contentItem.DisplayType, contentItem.IsIntegerPrecision);
    }
}

/*
 * Shows a rod property icon and, when it is tapped, a hint bubble with the property's localized
 * text.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodPropertyThumbnail : UpdatableElement<RodPropertyModel>
    {
        [SerializeField]
        private AssetBundleSpriteQuadContent icon;
        [SerializeField]
        private Button button;
        [SerializeField]
        private HintBubbleElementInjector tooltip;

        private void Awake()
        {
            button.clicked += OnClicked;
        }

        protected override void OnModelUpdated()
        {
            base.OnModelUpdated();
            icon.AssetBundleEntryModel = model.Icon;
        }

        private void OnClicked(Button b)
        {
            // The text is looked up at click time, so it follows the latest model rather than the
            // model present when the icon was set.
            tooltip.Component.SetText(Lockit.GetLockit(model.TranslationId));
            tooltip.Component.Show();
        }
    }
}

/*
 * Shows a rod thumbnail with an icon, the level as text, a level colour and a new marker, and
 * raises clicked with itself when its button is pressed. It has two setup paths. OnModelUpdated
 * works from an owned rod model. Setup works from content data and shows level 1, no new marker, a
 * disabled button and no star.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodThumbnail : UpdatableElement<RodModel>
    {
        [SerializeField]
        private AssetBundleSpriteQuadContent icon;
        [SerializeField]
        private Button button;
        [SerializeField]
        private TextContent starAmount;
        [SerializeField]
        private SpriteQuadContent colorableBackground;
        [SerializeField]
        private ToggleStateSwitch isNewStateSwitch;
        [SerializeField]
        private GameObject star;

        public OrderedDelegate<RodThumbnail> clicked = new OrderedDelegate<RodThumbnail>();

        /// <summary>
        /// Awake shows the star; RodSlotElement's HideRodThumbnailStar and the content Setup turn
        /// it off.
        /// </summary>
        void Awake()
        {
            // The button's sender is discarded, so listeners receive this thumbnail instead.
            button.clicked += (b) => { clicked.Invoke(this); };
            SetStarVisibility(true);
        }

        protected override void OnModelUpdated()
        {
            base.OnModelUpdated();

            icon.AssetBundleEntryModel = model.CurrentLevel.SmallIcon;
            starAmount.Text = model.Level.ToString();
            colorableBackground.Color = Static.GetRodLevelColor(model.Level);
            isNewStateSwitch.Switch(model.IsNew);
            button.SetEnabled(model != null);
        }

        public void Setup(RodContentModel model)
        {
            icon.AssetBundleEntryModel = model.SmallIcon;
            // Content previews always show level 1 with that level's colour.
            int level = 1;
            starAmount.Text = level.ToString();
            colorableBackground.Color = Static.GetRodLevelColor(level);
            isNewStateSwitch.Switch(false);
            button.SetEnabled(false);
            SetStarVisibility(false);
        }

        public void SetStarVisibility(bool isVisible)
        {
            star.gameObject.SetActive(isVisible);
        }

        public void SetEnabled(bool enabled)
        {
            button.SetEnabled(enabled);
        }
    }
}

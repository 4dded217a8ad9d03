/*
 * Displays a rod's name, fishery, stars, icon and level color, and reports clicks with the rod
 * model. The optional parts (name, fishery text, background, button and collider) are null-checked
 * throughout, so a prefab can omit them. SetupWithLevel and SetupWithFishery can also be called on
 * their own to show a level or fishery other than the model's.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class RodInfoElement : LockableElement<RodModel>
    {
        [SerializeField]
        private RodStarsPanelInjector stars;
        [SerializeField]
        private AssetBundleSpriteQuadContent icon;
        [SerializeField, Header("Can be null")]
        private TextContent rodName;
        [SerializeField]
        private TextContent fisheryName;
        [SerializeField]
        private SpriteQuadContent colorableBackground;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Collider buttonCollider;

        public event Action<RodModel> clicked;

        void Awake()
        {
            if(button != null)
            {
                button.clicked += OnClicked;
            }
        }

        protected override void OnModelUpdated()
        {
            base.OnModelUpdated();

            if (rodName != null)
            {
                // Re-shows the name in case SetupWithFishery hid it earlier.
                rodName.gameObject.SetActive(true);
                rodName.Text = model.TranslationId;
            }

            if (fisheryName != null)
            {
                fisheryName.Text = model.Fishery.TranslationId;
            }

            // Level-dependent parts come from the model's current level through the same method
            // callers use to show other levels.
            SetupWithLevel(model.CurrentLevel);
        }

        public void SetupWithLevel(RodLevelContentModel level)
        {
            stars.Component.Setup(level.Value, level.MaxValue);
            icon.AssetBundleEntryModel = level.LargeIcon;
            if (colorableBackground != null)
            {
                // The background tint is chosen by level value through the shared rod-level color
                // lookup.
                colorableBackground.Color = Assets.Code.Utils.Static.GetRodLevelColor(level.Value);
            }
        }

        public void SetupWithFishery(FisheryContentModel fishery)
        {
            if (rodName != null)
            {
                // The fishery view hides the rod name, and only a later model update shows it
                // again.
                rodName.gameObject.SetActive(false);
            }

            if(fisheryName != null)
            {
                fisheryName.Text = fishery.TranslationId;
            }
        }

        public void SetEnabled(bool isEnabled)
        {
            // Does nothing unless both the button and its collider are assigned, so clickability
            // and hit testing always change together.
            if(button != null && buttonCollider != null)
            {
                button.SetEnabled(isEnabled);
                buttonCollider.enabled = isEnabled;
            }
        }

        private void OnClicked(Button b)
        {
            if(clicked != null)
            {
                clicked(model);
            }
        }
    }
}

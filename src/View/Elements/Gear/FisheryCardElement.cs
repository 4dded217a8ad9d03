/*
 * Card showing a fishery's player name, fishery name and number, and the player badge. One toggle
 * flips the card between its profile side and its fishery side, and another shows the premium
 * look. Premium is shown when the model's gear is premium or when ForcePremium has turned it on.
 */
namespace Assets.Code.View.Elements.Gear {
    using Utils;
    using Dallato;
    using Gui;
    using Gui.AssetBundleObjects;
    using Gui.StateSwitches;
    using Model.Player;
    using UnityEngine;

    public class FisheryCardElement : UpdatableElement<FisheryModel> {
        [SerializeField] ToggleStateSwitch isFisherySideStateSwitch;
        [SerializeField] ToggleStateSwitch isPremiumStateSwitch;
        [SerializeField] TextContent playerName;
        [SerializeField] TextContent[] fisheryName;
        [SerializeField] TextContent fisheryNumber;
        [SerializeField] PlayerElement playerElement;
        [SerializeField] AssetBundleSpriteQuadContent icon;
        bool forcedPremium = false;

        public bool IsFisherySide {
            // The side is read back from the toggle's current state, so the switch itself holds
            // this value.
            get { return isFisherySideStateSwitch.Current == ToggleStateSwitch.State.ON; }
            set {
                isFisherySideStateSwitch.Switch(value);
            }
        }

        public bool IsProfileSide {
            get { return !IsFisherySide; }
            set { IsFisherySide = !value; }
        }

        /// <summary>
        /// The flag persists across updates, and each OnModelUpdated ORs it with the model's own
        /// premium state.
        /// </summary>
        public void ForcePremium(bool isPremium) {
            forcedPremium = isPremium;
            isPremiumStateSwitch.Switch(isPremium);
        }

        protected override void OnModelUpdated() {
            base.OnModelUpdated();
            isPremiumStateSwitch.Switch(model.ExtendedGearModel.IsPremium || forcedPremium);
            playerName.Text = model.Player.Profile.Name;
            // Every fishery name field gets the same text.
            fisheryName.ForEach(t => t.Text = model.TranslationId);
            // Index is zero-based, so index 0 shows "1".
            fisheryNumber.Text = (model.Index + 1).ToString();
            playerElement.Setup(model.Player.Profile);
        }
    }
}

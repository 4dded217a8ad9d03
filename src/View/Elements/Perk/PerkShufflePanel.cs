/*
 * Drives a shuffle panel. The model decides whether the free button or the priced button is
 * visible and whether a multi-shuffle count is shown. Both shuffle buttons end in Shuffle, which
 * passes the model's shuffle content to whatever is registered on the public shuffle delegate. Two
 * info buttons open hint bubbles over a fullscreen blende, and clicking the blende closes both
 * hints and the blende itself.
 */
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Perk {

    public class PerkShufflePanel : SetupableElement<PerkShufflePanel.SetupModel> {

        public OrderedDelegate<ExtendedGearShuffleContentModel> shuffle = new OrderedDelegate<ExtendedGearShuffleContentModel>();

        #region Inspector
        [SerializeField]
        private PriceButtonInjector shuffleButton;
        [SerializeField]
        private ButtonInjector freeShuffleButton;

        [SerializeField]
        private ElementVisibilityStateSwitch freeShuffleStateSwitch;
        [SerializeField]
        private ElementVisibilityStateSwitch multipleShuffleStateSwitch;

        [SerializeField]
        private RewardAmountTextContent shuffleCount;

        [SerializeField]
        private ButtonInjector shuffleCountInfoButton;

        [SerializeField]
        private HintBubbleElementInjector shuffleCountHint;
        [SerializeField]
        private ButtonInjector rarityInfoButton;
        [SerializeField]
        private HintBubbleElementInjector minimalRarityHint;
        [SerializeField]
        private FullscreenBlendeElement blende;
        #endregion


        public class SetupModel {
            public ExtendedGearShuffleContentModel Shuffle {
                get; private set;
            }

            /// <summary>
            /// Supplied by the caller; together with the content's FreeIfEmpty flag, it decides
            /// whether the shuffle is free.
            /// </summary>
            public bool IsEmpty {
                get; private set;
            }

            public SetupModel(ExtendedGearShuffleContentModel shuffle, bool isEmpty) {
                Shuffle = shuffle;
                IsEmpty = isEmpty;
            }
        }

        private void Awake() {
            shuffleButton.clicked += Shuffle;
            freeShuffleButton.clicked += Shuffle;
            blende.clicked += HideTooltips;
            shuffleCountInfoButton.clicked += ShowCountInfo;
            rarityInfoButton.clicked += ShowMinimalRarityInfo;
        }

        protected override void OnModelChanged() {
            SetupPriceButtons();
            SetupMultiplier();
        }

        private void SetupMultiplier() {
            // The count badge appears only for amounts above one. An amount of 1 hides the badge,
            // but the count is still written.
            multipleShuffleStateSwitch.Visible = model.Shuffle.Amount > 1;
            shuffleCount.SetAmount(model.Shuffle.Amount);
        }

        private void SetupPriceButtons() {
            bool showFree = model.IsEmpty && model.Shuffle.FreeIfEmpty;
            freeShuffleStateSwitch.Visible = showFree;
            // The price is written only when the free button is hidden.
            if (!showFree) {
                shuffleButton.Component.Setup(model.Shuffle.ShufflePrice.DefaultPrice);
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            // Dropping the delegate turns any later Shuffle call into a no-op through its null
            // check.
            shuffle = null;
        }

        #region Hint
        private void ShowMinimalRarityInfo() {
            minimalRarityHint.Show();
            blende.Show();
        }
        private void ShowCountInfo() {
            shuffleCountHint.Show();
            blende.Show();
        }
        /// <summary>
        /// Hides both hints whichever one was shown, since a single blende serves them both.
        /// </summary>
        private void HideTooltips() {
            minimalRarityHint.Hide();
            shuffleCountHint.Hide();
            blende.Hide();
        }
        #endregion

        private void Shuffle() {
            if (shuffle != null) {
                shuffle.Invoke(model.Shuffle);
            }
        }
    }
}

/*
 * Announces a newly unlocked fishery. Setup shows the fishery's icon and name and, when rewards
 * exist, the first reward booster's icon and name. A click on the go-to-fishery button raises
 * goToNextFishery, and nothing happens when it has no subscriber.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Player;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class FisheryUnlockedWindow : Gui.Window, Dallato.ISetupable<FisheryUnlockedWindow.Model>
    {
        public class Model
        {
            public FisheryModel UnlockedFishery;
            public IList<BoosterModel> RewardBoosters;
        }

        [SerializeField]
        private AssetBundleSpriteQuadContent currentFisheryIcon;
        [SerializeField]
        private AssetBundleSpriteQuadContent boosterIcon;
        [SerializeField]
        private Dallato.LockitTextContent fisheryName;
        [SerializeField]
        private Dallato.LockitTextContent boosterName;
        [SerializeField]
        private ButtonInjector goToFisheryButton;

        public event Action goToNextFishery;

        public void Setup(Model data1)
        {
            currentFisheryIcon.AssetBundleEntryModel = data1.UnlockedFishery.SmallIcon;
            fisheryName.Text = data1.UnlockedFishery.TranslationId;

            // Only the first booster is displayed; for example, a list of three shows its first
            // entry. An empty list hides both booster widgets instead.
            if (data1.RewardBoosters.Count > 0)
            {
                boosterIcon.AssetBundleEntryModel = data1.RewardBoosters[0].LargeIcon;
                boosterName.Text = data1.RewardBoosters[0].TranslationId;
            }
            else
            {
                boosterIcon.gameObject.SetActive(false);
                boosterName.gameObject.SetActive(false);
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // Subscribed in Awake, once per window instance, so each button click raises the event
            // once.
            goToFisheryButton.clicked += GoToNextFishery;
        }

        private void GoToNextFishery()
        {
            goToNextFishery?.Invoke();
        }
    }
}

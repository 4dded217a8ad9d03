/*
 * Shows the current story quest: its title, description, condition, thumbnail and progress bar.
 * OnModelChanged sets the parts that belong to the quest itself and wires the thumbnail tap.
 * OnModelUpdated only moves the progress value. A tapped single-fish quest raises showFishInfo,
 * and the championship button raises championshipClicked. Optional references that are left
 * unassigned are skipped.
 */
namespace Assets.Code.View.Elements.Mainscreen {
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Dallato.Input.Events;
    using Dallato;
    using Gui;
    using Gui.AssetBundleObjects;
    using Gui.TemplatedInjectors;
    using Model.Content.Fish;
    using Model.Quest;
    using Utils;
    using Dallato.Input;

    public class StoryQuestInfoElement : UpdatableElement<StoryQuestModel> {
        [SerializeField] ProgressBar progress;
        [SerializeField] TextContent condition;
        [SerializeField] TextContent description;
        [SerializeField] TextContent title;
        [SerializeField] AssetBundleSpriteQuadContent questThumbnail;
        [SerializeField] ThumbnailElementInjector thumbnail;
        [SerializeField] Button championshipButton;

        GestureHandlers gestureHandlers;

        /// <summary>
        /// Raised with the quest's only fish when its thumbnail is tapped.
        /// </summary>
        public event Action<FishContentModel> showFishInfo;
        public event Action championshipClicked;

        void Awake() {
            if(championshipButton != null) {
                championshipButton.clicked += OnChampionshipButtonClicked;
            }
        }

        void OnChampionshipButtonClicked(Button button) {
            if(championshipClicked != null) {
                championshipClicked();
            }
        }

        protected override void OnModelChanged() {
            base.OnModelChanged();

            // A null model leaves every field as it was.
            if (model != null) {
                if (condition != null) {
                    condition.Text = model.ConditionTranslation;
                }

                if (progress != null) {
                    // The maximum is set here once per quest, and the current value follows in
                    // OnModelUpdated.
                    progress.MaxValue = model.TargetValue;
                }

                description.Text = model.DescriptionTranslation;
                title.Text = model.TitleTranslation;
                if (questThumbnail != null) {
                    questThumbnail.AssetBundleEntryModel = model.ThumbnailIcon;
                }
                if (thumbnail != null) {
                    thumbnail.Component.Setup(model.ThumbnailIcon);
                }

                if (GestureHandlers != null) {
                    // The handler is removed first so repeated model changes do not stack it. It
                    // is added back only when the fish condition lists exactly one fish.
                    GestureHandlers.tap.Remove(OnIconTap);
                    if(model.FishCondition != null && model.FishCondition.Fish.Length == 1) {
                        GestureHandlers.tap.Add(OnIconTap);
                    }
                }

                if(championshipButton != null) {
                    // The button is enabled only for the FTUE championship quest and disabled for
                    // every other quest.
                    championshipButton.SetEnabled(model.IsFTUEChampionshipQuest);
                }
            }
        }

        protected override void OnModelUpdated() {
            if(model != null) {
                if(progress != null) {
                    // A NaN progress value is shown as 0.
                    progress.CurrentValue = float.IsNaN(model.CurrentValue) ? 0 : model.CurrentValue;
                }                
            }
        }

        GestureHandlers GestureHandlers {
            get {
                // Fetched from the thumbnail the first time it is needed. It stays null when no
                // thumbnail is assigned, and then fish taps are never wired.
                if(gestureHandlers == null && thumbnail != null) {
                    gestureHandlers = thumbnail.gameObject.GetGestureHandlers();
                }
                return gestureHandlers;
            }
        }

        bool OnIconTap(TapInfo arg) {
            // Returns true only when a listener received the fish, and false when no one is
            // subscribed.
            if(showFishInfo != null) {
                showFishInfo(model.FishCondition.Fish[0]); //由于只有单一鱼的时候才允许打开图片，这里可以直接用[0]
                return true;
            }
            return false;
        }
    }
}

/*
 * Main-screen block for a fishery's current story quest. It passes the quest to the info element
 * and to the reward and pack views, and shows completed quests over total. It re-raises the info
 * element's fish tap and championship click as its own events. Outside production it also offers a
 * force-finish button.
 */
namespace Assets.Code.View.Elements.Mainscreen {
    using System;
    using Dallato;
    using Gui;
    using Model.Content.Fish;
    using Model.Player;
    using UnityEngine;

    public class StoryQuestsElement : LockableElement<FisheryModel> {
        [SerializeField] TextContent storyQuestAmountText;
        [SerializeField] StoryQuestInfoElement storyQuestInfo;
        [SerializeField] StoryQuestRewardElement reward;
        [SerializeField] PackElement packElement;
        [SerializeField] ButtonInjector forceFinishButton;

        public event Action forceFinish;
        public event Action<FishContentModel> fishTapped;
        public event Action championshipClicked;

        void Awake() {
            storyQuestInfo.showFishInfo += OnFishTapped;
            storyQuestInfo.championshipClicked += OnChampionshipButtonClicked;
            if (forceFinishButton != null) {
                forceFinishButton.clicked += OnForceFinishClicked;
                // Hidden in production and visible in every other environment.
                forceFinishButton.gameObject.SetActive(!Config.ProductionEnvironment);
            }
        }

        void OnChampionshipButtonClicked() {
            if(championshipClicked != null) {
                championshipClicked();
            }
        }

        void OnFishTapped(FishContentModel obj) {
            if(fishTapped != null) {
                fishTapped(obj);
            }
        }

        protected override void OnModelUpdated() {
            // Called even when there is no current quest, so the info element receives null too.
            // The rest only updates when a quest exists.
            storyQuestInfo.Setup(model.CurrentStoryQuest);

            if(model.CurrentStoryQuest != null) {
                if(reward != null) {
                    reward.Setup(model.CurrentStoryQuest.Pack);
                }

                if (packElement != null) {
                    packElement.Setup(model.CurrentStoryQuest.Pack.FirstPackElement);
                }
                
                if (storyQuestAmountText != null) {
                    // Shows completed over total, for example "3/10".
                    storyQuestAmountText.Text = model.CompletedStoryQuestCount + "/" + model.StoryQuestCount;
                }
            }          
            
        }

        void OnForceFinishClicked() {
            if(forceFinish != null) {
                forceFinish();
            }
        }
    }
}

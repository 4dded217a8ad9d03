using Assets.Code.Model.Player;
using Assets.Code.View.Elements.Mainscreen;
using Dallato;
using Tests.Content;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class StoryQuestsElementTests
    {
        [Fact]
        public void TheFisherysStoryShowsItsCurrentQuestsProgressAndGoesOnToTheNextOnceClaimed()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                FisheryModel lake = session.Game.FisheryManager.GetFishery("lake");

                var element = Prefab.Make<StoryQuestsElement>();
                // The reward shown with a quest is left out: the story's second quest has none.
                Inspector.Set(element, "reward", null);
                Inspector.Set(element, "packElement", null);
                var info = Inspector.Get<StoryQuestInfoElement>(element, "storyQuestInfo");
                var progress = Inspector.Get<ProgressBar>(info, "progress");
                // The bar is a widget, its fill drawn in proportion to it.
                progress.gameObject.AddComponent<Widget>();
                element.gameObject.SetActive(true);
                element.Setup(lake);

                var amount = Inspector.Get<TextContent>(element, "storyQuestAmountText");
                // The first of the lake's two quests, 3 small pike, is done.
                Assert.Equal(("0/2", 3f, 3f, "quest_catch_pike"), (amount.Text, progress.CurrentValue, progress.MaxValue, lake.CurrentStoryQuest.Content.Id));
                Assert.True(lake.CurrentStoryQuest.IsCompleted);

                bool claimed = false;
                session.Game.QuestManager.ClaimStoryQuest(reward => claimed = true);
                session.RunFramesUntil(() => claimed);
                Assert.Equal(("1/2", 0f, 2f, "quest_catch_carp"), (amount.Text, progress.CurrentValue, progress.MaxValue, lake.CurrentStoryQuest.Content.Id));
                Object.DestroyImmediate(element.gameObject);
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Championship;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Minigame;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Quest;
using Assets.Code.Model.Reward;
using Assets.Code.Utils;
using Assets.Code.Utils.SerializableDictionaries;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class RewardsWindowTests
    {
        /// <summary>
        /// Builds a rewards window with the given number of item slots. The headers are set for
        /// story quests only.
        /// </summary>
        private static RewardsWindow Window(int slots)
        {
            var window = Prefab.Make<RewardsWindow>();
            Inspector.Get<PackLayout>(window, "rewardsPackLayout").gameObject.AddComponent<Widget>();
            var elements = new List<RewardWindowItemSlotInjector>();
            for (int i = 0; i < slots; i++)
            {
                // The slot's prefab is made on its own, so that the lure card in it gets all its children.
                var slot = new GameObject("slot").AddComponent<RewardWindowItemSlotInjector>();
                var prefab = Prefab.Make<RewardsWindowItemSlotElement>().gameObject;
                prefab.transform.SetParent(window.transform);
                prefab.SetActive(true);
                Inspector.Set(slot, "prefab", prefab);
                slot.transform.SetParent(window.transform);
                elements.Add(slot);
            }
            Inspector.Set(window, "rewardElements", elements);
            // A story quest's header is this translation with the key below replaced by the
            // quest's name. "QUEST: done" for "Catch a pike" gives "Catch a pike: done".
            Inspector.Set(window, "headersTranslationId", new QuestTypeStringDictionary { { QuestType.STORY, "storyQuestHeader" } });
            Inspector.Set(window, "headersReplaceKeyTranslationId", new QuestTypeStringDictionary { { QuestType.STORY, "QUEST" } });
            window.gameObject.SetActive(true);
            return window;
        }

        /// <summary>
        /// Gives null for a hidden subtitle, so a hidden subtitle is not mistaken for an empty one.
        /// </summary>
        private static (string, string) Titles(RewardsWindow window)
        {
            var subtitle = Inspector.Get<TextContent>(window, "subtitleText");
            return (Inspector.Get<TextContent>(window, "titleText").Text, subtitle.gameObject.activeSelf ? subtitle.Text : null);
        }

        /// <summary>
        /// Only active slots are listed, in slot order, as "id xamount". An item with no
        /// translation id reads " x1".
        /// </summary>
        private static string Listed(RewardsWindow window)
        {
            return string.Join(", ", Inspector.Get<List<RewardWindowItemSlotInjector>>(window, "rewardElements")
                .Where(slot => slot.gameObject.activeSelf)
                .Select(slot => slot.Component.Model.TranslationId + " x" + slot.Component.Model.Amount));
        }

        /// <summary>
        /// True once the slot's animator has been sent the "claim" trigger. The triggers are kept
        /// as Animator.StringToHash values.
        /// </summary>
        private static bool Claiming(RewardWindowItemSlotInjector slot)
        {
            var animator = Inspector.Get<Animator>(slot.Component, "animator");
            return Inspector.Get<HashSet<int>>(animator, "triggers").Contains(Animator.StringToHash("claim"));
        }

        /// <summary>What the claim animation's events call on the slot.</summary>
        private static void AnimationEvent(RewardWindowItemSlotInjector slot, string method)
        {
            // The method is private and called by name through reflection, so renaming it breaks
            // this only when the test runs.
            typeof(RewardsWindowItemSlotElement).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slot.Component, null);
        }

        [Fact]
        public void EachRewardIsTitledForWhatGaveItAndItsItemsFillTheSlotsInOrder()
        {
            using (var session = new GameSession())
            {
                // At level 1 the player's last fishery is the river, where the booster reward gives lures.
                session.Server.Player.Data.profile.level = 1;
                // The level is set on the server's data before content is loaded and the player
                // logs in.
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // The "{0}" in a translation is filled with the place reached or the fish's
                // translated name.
                Lockit.Setup("en", new Dictionary<string, string>
                {
                    { "rewardWindow_championshipRewardTitle", "Championship over" }, { "rewardWindow_championshipRewardSubtitle", "You came {0}." },
                    { "challengeRewardTitle", "Challenge over" }, { "challengeRewardSubtitle", "Well fished." },
                    { "rewardWindow_BossTitle", "{0} beaten" }, { "pike", "Pike" },
                    { "storyQuestHeader", "QUEST: done" }
                });
                var rewards = session.Game.RewardManager;
                ClaimableRewardModel gems = rewards.Create(new RewardInfo { rewardId = "reward_gems" });
                ClaimableRewardModel lures = rewards.Create(new RewardInfo { rewardId = "reward_booster" });
                var window = Window(3);

                window.Setup(new ChampionshipReceivedRewardModel(2, gems));
                // Second place fills the subtitle: "You came 2."
                Assert.Equal(("Championship over", "You came 2."), Titles(window));
                // The coins come before the gems: 50 and 10. With two items, the third slot stays
                // hidden.
                Assert.Equal("soft_currency x50, hard_currency x10", Listed(window));
                // A championship reward shows its items at the big scale.
                Assert.Equal(RewardsWindowScaleRewardsStateSwitch.State.BIG, Inspector.Get<RewardsWindowScaleRewardsStateSwitch>(window, "scaleParameter").Current);

                window.Setup(new ChallengeReceivedRewardModel(lures));
                Assert.Equal(("Challenge over", "Well fished."), Titles(window));
                // The carp cards come first, shown on the player's carp card; the random lures of each rarity have no card.
                Assert.Equal("carp_lure x2,  x1,  x2", Listed(window));
                var slots = Inspector.Get<List<RewardWindowItemSlotInjector>>(window, "rewardElements");
                // Only the carp slot shows a card; the two random-lure slots hide theirs.
                Assert.Equal(new[] { ElementVisibilityStateSwitch.State.VISIBLE, ElementVisibilityStateSwitch.State.HIDDEN, ElementVisibilityStateSwitch.State.HIDDEN },
                    slots.Select(slot => Inspector.Get<ElementVisibilityStateSwitch>(slot.Component, "cardVisibleSwitch").Current));
                Assert.Same(session.Game.PlayerManager.Player.Backpack.GetLure("carp_lure"), Inspector.Get<LureCardInjector>(slots[0].Component, "lureCard").Component.Model);

                window.Setup(new MinigameModel(session.Game.content.GetFish("pike"), gems));
                // A beaten fish's title uses the fish's translated name and shows no subtitle.
                Assert.Equal(("Pike beaten", null), Titles(window));

                window.Setup(new CompletedQuestInfo(QuestType.STORY, "Catch a pike", gems));
                Assert.Equal(("Catch a pike: done", null), Titles(window));
                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheClaimButtonAsksOnceAndTheClaimPlaysTheShownItemsOneAfterAnotherAndFinishesWhenAllHave()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var window = Window(3);
                window.Setup(session.Game.RewardManager.Create(new RewardInfo { rewardId = "reward_gems" }));
                int clicked = 0, finished = 0;
                window.claimClicked += () => clicked++;
                window.claimFinished += () => finished++;

                var button = Inspector.Get<ButtonInjector>(window, "claimButtonInjector").Component;
                Util.GetGestureHandlers(button.gameObject).tap.Invoke(new TapInfo());
                Util.GetGestureHandlers(button.gameObject).tap.Invoke(new TapInfo());
                // The second tap does not ask again.
                Assert.Equal(1, clicked);

                var slots = Inspector.Get<List<RewardWindowItemSlotInjector>>(window, "rewardElements");
                window.Claim();
                // The claim starts with the first shown slot only.
                Assert.Equal(new[] { true, false, false }, slots.Select(Claiming));
                // The next item starts part way through the one before; the hidden slot never plays.
                AnimationEvent(slots[0], "OnClaimAnimationPartFinished");
                Assert.Equal(new[] { true, true, false }, slots.Select(Claiming));
                AnimationEvent(slots[0], "OnClaimAnimationFinished");
                // One item finishing is not enough, because the gems reward shows two.
                Assert.Equal(0, finished);
                AnimationEvent(slots[1], "OnClaimAnimationFinished");
                Assert.Equal(1, finished);

                // A tap on the blende ends the next claim at once; its animations finishing later do not end it again.
                window.Claim();
                Util.GetGestureHandlers(Inspector.Get<GameObject>(window, "blende")).tap.Invoke(new TapInfo());
                // The blende tap raises the finish at once, before any animation event.
                Assert.Equal(2, finished);
                AnimationEvent(slots[0], "OnClaimAnimationPartFinished");
                AnimationEvent(slots[0], "OnClaimAnimationFinished");
                AnimationEvent(slots[1], "OnClaimAnimationFinished");
                // The animation events after the blende tap do not raise the finish a second time.
                Assert.Equal(2, finished);
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}

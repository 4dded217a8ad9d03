using System.Linq;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Dallato;
using Tests.Content;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class BoosterSummaryTests
    {
        /// <summary>
        /// Adds a widget of the given size to a prefab's object and returns the prefab.
        /// </summary>
        private static T Sized<T>(T prefab, float width, float height) where T : Component
        {
            var widget = prefab.gameObject.AddComponent<Widget>();
            widget.Width = width;
            widget.Height = height;
            return prefab;
        }

        [Fact]
        public void AnOpenedBoostersSummaryShowsItsIconThenACardForEachLureWithTheCardsGainedAddedToThoseOwned()
        {
            using (var session = new GameSession())
            {
                // At level 1 the player's last fishery is the river, where the booster reward gives carp cards and random lures.
                session.Server.Player.Data.profile.level = 1;
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // The reward's summary gives three items; the first, the carp cards, is the one
                // repeated below.
                ClaimableRewardModel reward = session.Game.RewardManager.Create(new RewardInfo { rewardId = "reward_booster" });
                LureModel carp = session.Game.PlayerManager.Player.Backpack.GetLure("carp_lure");
                // The carp cards come twice: the summary shows them on one card.
                var part = new ClaimableRewardPartModel(reward.Summary.Items.Concat(reward.Summary.Items.Take(1)).ToList(), session.Game.content.GetBooster("booster_wood"));

                var summary = Prefab.Make<BoosterSummaryElement>();
                var group = Inspector.Get<VirtualElementGroup>(summary, "virtualGroup");
                // The group is 10 wide, so two cards 3 wide fit in a row.
                Sized(group, 10, 10);
                var layout = Inspector.Get<HorizontalPackVirtualElementLayout>(summary, "layout");
                // The layout measures by the group's widget; with no viewport every element is
                // laid out.
                Inspector.Set(layout, "widget", group.GetComponent<Widget>());
                Inspector.Set(group, "customLayout", layout);
                Inspector.Set(group, "viewport", null);
                var animation = Inspector.Get<VirtualElementOrderedMoveInShowAnimation>(summary, "animation");
                Inspector.Set(animation, "virtualGroup", group);
                // One unit of padding above the icon.
                var padding = new VirtualPadding { [Padding.TOP] = 1 };
                Inspector.Set(summary, "iconPadding", padding);
                Inspector.Set(summary, "iconPrefab", Sized(Inspector.Get<BoosterSummaryIconElement>(summary, "iconPrefab"), 0, 2));
                // The card's prefab is made on its own, so that the lure card in it gets all its children.
                Inspector.Set(summary, "cardPrefab", Sized(Prefab.Make<BoosterSummaryCardElement>(), 3, 4));
                summary.gameObject.SetActive(true);

                summary.Setup(part);
                summary.SetupItems(part);

                var entries = group.elements;
                Assert.Same(part, entries[0].Data);
                // The icon's entry moves in by the negated delta of the animation.
                Assert.Equal((Vector3)(-animation.Delta), entries[0].CustomData[VirtualElementOrderedMoveInShowAnimation.DELTA_REPLACE_PARAMETER]);
                Assert.Equal(new object[] { reward.Summary.Items[0], reward.Summary.Items[1], reward.Summary.Items[2] }, entries.Skip(1).Select(e => e.Data));
                // The icon spans the group below its padding; the cards wrap in rows below it.
                Assert.Equal((0f, -3f, 10f, 2f), Box(group, entries[0]));
                // Padding 1 and icon height 2 put the icon's bottom at -3; a card 4 high goes from
                // -3 down to -7, and the second card starts at x 3.
                Assert.Equal((0f, -7f, 3f, 4f), Box(group, entries[1]));
                Assert.Equal((3f, -7f, 3f, 4f), Box(group, entries[2]));

                var carpCard = entries[1].gameObject.GetComponent<BoosterSummaryCardElement>();
                Assert.Equal("x4", Inspector.Get<TextContent>(carpCard, "gainedAmountText").Text);
                var lureCard = Inspector.Get<LureCardInjector>(carpCard, "lureCard").Component;
                Assert.Same(carp, lureCard.Model);
                // The lure card counts the owned amount plus the four gained, before the slash.
                Assert.StartsWith((carp.Amount + 4) + "/", Inspector.Get<TextContent>(lureCard, "amountText").Text);
                // The summary's object is destroyed before the session ends.
                Object.DestroyImmediate(summary.gameObject);
            }
        }

        private static (float, float, float, float) Box(VirtualElementGroup group, VirtualElement entry)
        {
            // The box is the entry's local volume in the group's layout.
            Volume box = group.Layout.elements[entry].localVolume;
            return (box.X, box.Y, box.Width, box.Height);
        }
    }
}

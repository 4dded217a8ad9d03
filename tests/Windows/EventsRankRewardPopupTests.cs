using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.StateMachines.Animations;
using Assets.Code.View.Elements.Events.ShortEvents;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class EventsRankRewardPopupTests
    {
        [Fact]
        public void TheRankingsRewardsAreListedByPlacesAndThePlayersIsMarkedAndTheyMoveOutEachTimeShown()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // The first basket's ranking holds the rewards for places 1 and for 2 to 10.
                var ranking = ((BaseEventContentModel)session.Game.content.GetShortEvent("weekly_cup")).Baskets[0].Ranking;

                var window = Prefab.Make<EventsRankRewardPopup>();
                var group = Inspector.Get<VirtualElementGroup>(window, "virtualGroup");
                // No viewport; the show animation is pointed at this same group.
                Inspector.Set(group, "viewport", null);
                Inspector.Set(Inspector.Get<VirtualElementOrderedMoveOutShowAnimation>(window, "moveOutShowAnimation"), "virtualGroup", group);
                // The row's prefab is a widget, which the group lays out, as is the box its reward's icons are packed in.
                var prefab = Inspector.Get<ShortEventRankingRewardElement>(window, "elementPrefab");
                // Each row one high and five wide.
                prefab.gameObject.AddComponent<Widget>().volume = new Volume { Y = -1, Width = 5, Height = 1 };
                Inspector.Get<PackLayout>(prefab, "rewardsLayout").gameObject.AddComponent<Widget>();
                window.gameObject.SetActive(true);
                // The player's band is the second, places 2 to 10.
                window.Setup(new List<ShortEventRankingRewardModel>
                {
                    new ShortEventRankingRewardModel(ranking.Rewards[0], 1, false),
                    new ShortEventRankingRewardModel(ranking.Rewards[1], 2, true),
                });

                var rows = group.elements.Select(e => group.GetGameObject(e).GetComponent<ShortEventRankingRewardElement>()).ToList();
                // A band of one place shows that place alone; a wider band shows its first and
                // last places.
                Assert.Equal(new[] { ("1", ToggleStateSwitch.State.OFF), ("2-10", ToggleStateSwitch.State.ON) },
                    rows.Select(r => (Inspector.Get<TextContent>(r, "rangeText").Text, Inspector.Get<ToggleStateSwitch>(r, "playerRewardSwitch").Current)));

                // Each showing starts the rows at the list's top, from where they move out to their places.
                Vector3 place = rows[1].transform.position;
                // The rows are first left to settle from the showing Setup started.
                session.RunFramesUntil(() => rows[1].transform.position == place);
                window.BeforeAnimation(AnimationType.OnShow);
                // Here the second row sits at the group's top, not at its place.
                Assert.Equal(group.transform.position.y, rows[1].transform.position.y);
                // And moves back out to the place it held.
                session.RunFramesUntil(() => rows[1].transform.position == place);
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}

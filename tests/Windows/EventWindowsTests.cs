using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Events;
using Assets.Code.View.Elements.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ShortEvents;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Clans;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The event windows' own logic: the window of an event, and the rewards of an event to claim.
    /// </summary>
    public class EventWindowsTests
    {
        [Fact]
        public void AnEventsWindowCountsDownToItsStartOrEndAsItsStatusChangesAndTheRanksTabAsksForTheRanking()
        {
            using (GameSession session = ClanGame.Start())
            {
                // Refresh runs to its reply; the content holds the one event.
                ClanGame.Run(session, session.Game.ShortEventManager.Refresh);
                ShortEventModel weekly = session.Game.ShortEventManager.AllEvents.Single();

                var window = Prefab.Make<ShortEventWindow>();
                var tabs = Inspector.Get<DynamicRadioButtons>(window, "navigationBars");
                var button = Prefab.Make<ButtonInjector>();
                // The tab button prefab lies under the window; the tab bar makes a button from it
                // for each tab.
                button.transform.SetParent(window.transform);
                button.gameObject.SetActive(true);
                Inspector.Set(tabs, "buttonPrefab", button.gameObject);
                var info = Inspector.Get<ShortEventInfoPanel>(window, "infoPanel");
                var ranks = new GameObject("ranks panel");
                ranks.transform.SetParent(window.transform);
                // Info first, Ranks second: the tab buttons are made in this order, so buttons[1]
                // is Ranks.
                Inspector.Set(Inspector.Get<EventWindowTabDefinitionElement>(window, "tabs"), "tabs", new List<EventWindowTabDefinitionElement.TabDefinition>
                {
                    new EventWindowTabDefinitionElement.TabDefinition { data = EventWindowTabType.Info, gameObject = info.gameObject },
                    new EventWindowTabDefinitionElement.TabDefinition { data = EventWindowTabType.Ranks, gameObject = ranks }
                });
                window.gameObject.SetActive(true);
                // OnCreated comes once the tabs, button prefab and panels are set and the window
                // is active.
                window.OnCreated();
                int rankingsAsked = 0;
                window.rankingOpen += () => rankingsAsked++;
                var timer = Inspector.Get<TimerTextContent>(window, "eventTimer");
                var status = Inspector.Get<ShortEventStatusStateSwitch>(window, "statusStateSwitch");

                window.Setup(weekly);
                // An active event counts down to its end, on its first day.
                Assert.Equal(("weekly_cup", "1", EventState.Active, weekly.Status.EndTime.Timestamp), (Inspector.Get<LockitTextContent>(window, "eventName").Text,
                    Inspector.Get<TextContent>(window, "dayText").Text, status.Current, timer.Timestamp));
                Assert.Same(weekly, info.Model);
                Assert.True(info.gameObject.activeSelf);

                var buttons = Inspector.Get<Transform>(tabs, "buttonsParent").GetComponentsInChildren<ButtonInjector>(true);
                // The Ranks tab asks for the ranking once and swaps the panels.
                Util.GetGestureHandlers(buttons[1].Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Equal((1, true, false), (rankingsAsked, ranks.activeSelf, info.gameObject.activeSelf));
                // Back to Info the panels swap back without another ask.
                Util.GetGestureHandlers(buttons[0].Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Equal((1, false, true), (rankingsAsked, ranks.activeSelf, info.gameObject.activeSelf));

                // Approaching, the timer counts down to the start instead.
                weekly.Status.Update(EventState.Approaching, 3600, 90000);
                Assert.Equal((EventState.Approaching, weekly.Status.StartTime.Timestamp), (status.Current, timer.Timestamp));

                // The window gone, the event's changes no longer reach it.
                float shown = timer.Timestamp;
                Object.DestroyImmediate(window.gameObject);
                weekly.Status.Update(EventState.Active, 0, 3600);
                Assert.Equal(shown, timer.Timestamp);
            }
        }

        [Fact]
        public void TheRewardsToClaimComeAPageAtATimeAndTheNextPageOnlyOnceTheShownOnesAreAllClaimed()
        {
            var window = Prefab.Make<ClanEventClaimRewardWindow>();
            var elements = new List<ClanEventClaimRewardElementInjector>();
            // Two elements for three rewards: a page holds two.
            for (int i = 0; i < 2; i++)
            {
                var element = Prefab.Make<ClanEventClaimRewardElementInjector>();
                Inspector.Set(Inspector.Get<GameObject>(element, "prefab").GetComponent<ClanEventClaimRewardElement>(), "rewardElements", new List<IconPackElementInjector>());
                element.transform.SetParent(window.transform);
                element.gameObject.SetActive(true);
                elements.Add(element);
            }
            Inspector.Set(window, "elements", elements);
            // The elements' layout lays out the widget it sits on.
            Inspector.Get<PackLayout>(window, "elementsLayout").gameObject.AddComponent<Widget>();
            window.gameObject.SetActive(true);
            window.OnCreated();
            var claimed = new List<ClanEventClaimRewardModel>();
            window.rewardClicked += claimed.Add;
            // The ids double as the titles the elements show.
            var rewards = new[] { "cup_1", "cup_2", "cup_3" }.Select(id => new ClanEventClaimRewardModel(id, new ClaimableRewardModel(new RewardInfo(), null, null))).ToList();
            void Tap(int element) => Util.GetGestureHandlers(Inspector.Get<Button>(elements[element].Component, "claimButton").gameObject).tap.Invoke(new TapInfo());
            void Claim(int element)
            {
                Tap(element);
                // As the window's state does once a reward is claimed and any is left.
                window.AllBoostersOpen();
            }
            string Shown(int element) => elements[element].gameObject.activeSelf ? Inspector.Get<TextContent>(elements[element].Component, "eventTitle").Text : null;

            window.Setup(rewards);
            Assert.Equal(("cup_1", "cup_2"), (Shown(0), Shown(1)));
            // One of the two shown claimed, the page stays.
            Claim(1);
            Assert.Equal(("cup_1", "cup_2"), (Shown(0), Shown(1)));
            // Both shown claimed, the next page holds cup_3 alone and the second element is
            // hidden.
            Claim(0);
            Assert.Equal(("cup_3", null), (Shown(0), Shown(1)));
            Tap(0);
            // Claims are reported in the order tapped.
            Assert.Equal(new[] { rewards[1], rewards[0], rewards[2] }, claimed);
            // The window leaves the list it was given whole.
            Assert.Equal(3, rewards.Count);
            Object.DestroyImmediate(window.gameObject);
        }
    }
}

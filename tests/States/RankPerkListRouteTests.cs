using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.RankWindow;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.States
{
    public class RankPerkListRouteTests
    {
        [Fact]
        public void ACatchsRodInAFishsRankingListsThePerksItWasCaughtWith()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                // The biggest fish panel's rows are fish thumbnails.
                var ranks = Prefab.Make<RankWindow>();
                // The record prefab is replaced before the window is given, so the panel builds
                // its rows from it.
                Inspector.Set(Inspector.Get<BiggestFishRankingPanel>(ranks, "biggestFishPanel"), "recordPrefab", Prefab.Make<FishRankThumbailElement>().gameObject);
                MainscreenGame.GivePrefab(ranks);
                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>().StatusBar, "showBiggestFishRanking");
                Assert.IsType<RankWindowState>(session.Current());

                // The detailed ranking's prefab is given before a record is tapped.
                MainscreenGame.GivePrefab(FishDetailedRankWindowTests.MakeWindow());

                // The biggest fish tab asks the server for the records; a tap on a fish's record opens its ranking.
                var panel = Inspector.Get<BiggestFishRankingPanel>(session.WindowOf<RankWindow>(), "biggestFishPanel");
                session.WindowOf<RankWindow>().onBiggestFishShown.Invoke();
                var rows = Inspector.Get<Dictionary<string, GameObject>>(panel, "rows");
                // The rows, keyed by fish id, fill only once the server's records arrive.
                session.RunFramesUntil(() => rows.Count > 0);
                Util.GetGestureHandlers(panel.GetElement("pike").gameObject).tap.Invoke(new TapInfo());
                Assert.IsType<FishDetailedRankWindowState>(session.Current());

                // The best catch's rod lists the perks it was caught with, in a popup over the ranking.
                var group = Inspector.Get<VirtualElementGroup>(session.WindowOf<FishDetailedRankWindow>(), "virtualGroup");
                // The elements come in once the fish's ranking is loaded; the first is the best
                // catch.
                session.RunFramesUntil(() => group.elements.Count > 0);
                var best = group.GetGameObject(group.elements[0]).GetComponent<FishDetailedRankElement>();
                var rod = Inspector.Get<RodThumbnailInjector>(best, "rod").Component;
                // The tap goes to the rod's button, not to the rod itself.
                Util.GetGestureHandlers(Inspector.Get<Assets.Code.Gui.Button>(rod, "button").gameObject).tap.Invoke(new TapInfo());
                Assert.IsType<PerkListPopupState>(session.Current());
                Assert.Equal("perk_pike", Inspector.Get<List<BasePerkModel>>(session.Current(), "stateModel").Single().PerkModel.Id);
                // The ranking stays under the popup and is current again once the popup closes.
                Assert.True(session.Game.GameStateMachine.HasState<FishDetailedRankWindowState>());

                MainscreenGame.Tap(session.WindowOf<PerkListPopup>(), "closeWindowEvent");
                Assert.IsType<FishDetailedRankWindowState>(session.Current());
            }
        }
    }
}

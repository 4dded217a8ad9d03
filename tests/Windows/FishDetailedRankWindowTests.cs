using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Ranking;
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
    public class FishDetailedRankWindowTests
    {
        private static string Text(Component element, string field)
        {
            return Inspector.Get<TextContent>(element, field).Text;
        }

        /// <summary>The window's prefab, its list laying out widgets with no viewport, under a mask drawn with a material.</summary>
        internal static FishDetailedRankWindow MakeWindow()
        {
            var window = Prefab.Make<FishDetailedRankWindow>();
            var group = Inspector.Get<VirtualElementGroup>(window, "virtualGroup");
            // No viewport; the show animation is pointed at this same group.
            Inspector.Set(group, "viewport", null);
            Inspector.Set(Inspector.Get<VirtualElementShowAnimation>(window, "showAnimation"), "virtualGroup", group);
            // The row's prefab is a widget, which the group lays out; the list's mask draws with a material.
            Inspector.Get<FishDetailedRankElement>(window, "elementPrefab").gameObject.AddComponent<Widget>();
            // The mask is given a material to draw with.
            Inspector.Get<Mask>(window, "mask").material = new Material(Shader.Find("Dallato/Mask2"));
            return window;
        }

        [Fact]
        public void AFishsRankingListsItsCatchesTheBestAboveAndThePlayersOwnRow()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // A Root is in the scene before the ranking is asked for and the window made.
                new GameObject("Root").AddComponent<Root>();
                SingleFishRankingModel ranking = null;
                session.Game.FishRankingManager.GetRanking("pike", model => ranking = model);
                // The ranking comes in a reply; frames run until the callback has it.
                session.RunFramesUntil(() => ranking != null);

                var window = MakeWindow();
                var group = Inspector.Get<VirtualElementGroup>(window, "virtualGroup");
                window.gameObject.SetActive(true);
                // The fish first, then the list's first position, then the ranking.
                window.Setup("pike");
                window.SetupStandardInitialPosition();
                window.SetupRanking(ranking);

                var rows = group.elements.Select(e => group.GetGameObject(e).GetComponent<FishDetailedRankElement>()).ToList();
                // One row for each of the four catches, by place.
                Assert.Equal(new[] { ("1", "Marlin"), ("2", "Perch"), ("3", "Angler"), ("4", "Roach") }, rows.Select(r => (Text(r, "placeText"), Text(r, "playerNameText"))));
                var me = Inspector.Get<FishDetailedRankElementInjector>(window, "playerElementInjector").Component;
                // The player's own row repeats their place in the list, third.
                Assert.Equal(("3", "Angler"), (Text(me, "placeText"), Text(me, "playerNameText")));
                var best = Inspector.Get<FishRankThumbailElementInjector>(window, "mainElementInjector").Component;
                // The thumbnail above shows the first place.
                Assert.Equal("Marlin", Text(best, "playerNameText"));

                // A catch's rod tells the rod and perks it was caught with; a catch without gear shows no rod.
                RodModel rod = null;
                List<BasePerkModel> perks = null;
                // Handlers are added to rodClicked.
                window.rodClicked.Add((r, p) => { rod = r; perks = p; });
                var thumbnail = Inspector.Get<RodThumbnailInjector>(rows[0], "rod").Component;
                Util.GetGestureHandlers(Inspector.Get<Assets.Code.Gui.Button>(thumbnail, "button").gameObject).tap.Invoke(new TapInfo());
                // The best catch's rod at level 2 with its one perk.
                Assert.Equal(("rod_lake", 2, "perk_pike"), (rod.ContentItem.Id, rod.Level, perks.Single().PerkModel.Id));
                // The fourth catch has no gear, so its rod is hidden.
                Assert.False(Inspector.Get<RodThumbnailInjector>(rows[3], "rod").gameObject.activeSelf);

                // The best, the list and the player's row come in.
                session.RunFramesUntil(() => window.isDuringAnimation);
                session.RunFramesUntil(() => !window.isDuringAnimation);
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}

using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Duels;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class DuelSummaryWindowTests
    {
        [Fact]
        public void ALostDuelShowsTheLossWithoutABoosterAndTheTrophiesLost()
        {
            using (var session = Duels.DuelTests.LoggedIn(1, 1))
            {
                var duels = session.Game.DuelsManager;
                duels.StartMatching(() => { });
                // The bot's pike against nothing: a loss, 20 trophies off.
                session.RunFramesUntil(() => duels.Model != null && duels.Model.State == DuelState.FINISHED);
                DuelModel duel = duels.Model;

                var window = Prefab.Make<DuelSummaryWindow>();
                window.gameObject.SetActive(true);
                // Leagues before and after come from the duel's finish.
                window.Setup(new DuelSummaryWindow.Model
                {
                    duelModel = duel,
                    leagueAfterPrevious = duel.DuelFinish.PreviousLeague,
                    leagueAfterFinish = duel.DuelFinish.FinishLeague
                });

                Assert.Equal(ContestEndTopBarStateSwitch.State.CONTEST_LOSE, Inspector.Get<ContestEndTopBarStateSwitch>(window, "topBarStateSwitch").Current);
                Assert.Equal(ContestMiddleRingStateSwitch.State.CONTEST_LOSE, Inspector.Get<ContestMiddleRingStateSwitch>(window, "middleRingStateSwitch").Current);
                // A loss shows no booster.
                Assert.Equal(ContestWinLoseWindowBoosterFullStateSwitch.State.NOT_HAVING, Inspector.Get<ContestWinLoseWindowBoosterFullStateSwitch>(window, "boosterStateSwich").Current);
                // The trophy change shows with its sign; a loss earns no hooks.
                Assert.Equal(("-20", "0", "10"), (Inspector.Get<TextContent>(window, "gainThropiesText").Text, Inspector.Get<TextContent>(window, "earnedHooksText").Text, Inspector.Get<TextContent>(window, "scText").Text));
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}

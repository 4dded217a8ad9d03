using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Tests.Gui;
using Xunit;

namespace Tests.States
{
    public class PerkListRouteTests
    {
        [Fact]
        public void APerkPreviewTappedListsItsPerksOverTheScreenUntilClosed()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var perks = session.Game.PlayerManager.Player.Equipment.ExtendedGearModel.Perks;
                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>(), "perkPreviewTaped", perks);
                // The perk list opens as a popup over the main screen, on the very list the
                // preview passed.
                Assert.True(session.Current().IsPopupState());
                Assert.Same(perks, Inspector.Get<List<BasePerkModel>>(session.Current(), "stateModel"));

                MainscreenGame.Tap(session.WindowOf<PerkListPopup>(), "closeWindowEvent");
                // Closing the popup goes back to the main screen.
                Assert.IsType<MainscreenWindowState>(session.Current());
            }
        }
    }
}

using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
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
                Assert.True(session.Current().IsPopupState());
                Assert.Same(perks, session.WindowOf<PerkListPopup>().Perks);

                MainscreenGame.Tap(session.WindowOf<PerkListPopup>(), "closeWindowEvent");
                Assert.IsType<MainscreenWindowState>(session.Current());
            }
        }
    }
}

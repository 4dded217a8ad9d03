using System.Linq;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The player's lures by fishery, of the rarities his league lets him ask the clan for cards of, to pick the one
    /// to ask for; the lure picked is the state's result.
    /// </summary>
    public class SelectCardToRequestState : AdvancedWindowState<SelectCardToRequestState, SelectcardToRequestWindow, SelectcardToRequestWindow.Model>
    {
        protected override SelectcardToRequestWindow.Model ConvertStateModelToWindowModel()
        {
            PlayerModel player = Game.PlayerManager.Player;
            return new SelectcardToRequestWindow.Model
            {
                allLures = player.Backpack.Lures.Where(l => l.IsAvailable && player.Profile.League.CanRequestLure(l.Rarity))
                    .GroupBy(l => l.Content.Fishery).ToDictionary(g => g.Key, g => g.ToList()),
                league = player.Profile.League
            };
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.lureSelected += SetResult;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.lureSelected -= SetResult;
        }
    }
}

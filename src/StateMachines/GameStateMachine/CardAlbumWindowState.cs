using System.Collections.Generic;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The card album: the player's lures among the fish the player can see, opened on one lure.
    /// </summary>
    public class CardAlbumWindowState : AdvancedWindowState<CardAlbumWindowState, CardAlbumWindow, CardAlbumWindowState.Model, CardAlbumWindow.Model>
    {
        public class Model
        {
            public ICollection<LureModel> Lures;
            public VisibleFishModel VisibleFish;
            public LureModel InitialLure;
        }

        /// <summary>
        /// Opens the album over the current state on the lure.
        /// </summary>
        public static void OpenCardAlbum(LureModel lure)
        {
            Game game = Game.Instance;
            game.GameStateMachine.AddState<CardAlbumWindowState>().Setup(new Model
            {
                Lures = game.PlayerManager.Player.Backpack.Lures,
                VisibleFish = game.FisheryManager.VisibleFish,
                InitialLure = lure
            });
        }

        protected override CardAlbumWindow.Model ConvertStateModelToWindowModel(Model stateModel)
        {
            return new CardAlbumWindow.Model
            {
                lures = stateModel.Lures,
                visibleFish = stateModel.VisibleFish,
                selectedLure = stateModel.InitialLure
            };
        }
    }
}

using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The duel under way: the player's lures for the duel's fish, the buffs, the chat and the scores. A lure
    /// chosen is equipped, fishing starts the minigame with the duel, and when the duel finishes its summary takes
    /// this state's place.
    /// </summary>
    public class DuelMainscreenState : AdvancedWindowState<DuelMainscreenState, DuelMainscreenWindow, DuelModel, DuelMainscreenWindow.Model>
    {
        protected override DuelMainscreenWindow.Model ConvertStateModelToWindowModel(DuelModel duel)
        {
            EquipmentModel equipment = Game.PlayerManager.Player.Equipment;
            return new DuelMainscreenWindow.Model
            {
                Duel = duel,
                Lures = duel.FishLures,
                BuffModels = Game.BuffManager.GetAvailableBuffs(),
                EquippedLure = equipment.LureModel,
                Equipment = equipment
            };
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.leaveClicked, OnLeaveClicked, 100);
            Dispatcher.RegisterEvent<LureModel>(window.lureSelected, OnLureSelected, 100);
            Dispatcher.RegisterEvent(window.onStartFishing, OnStartFishing, 100);
            // Only the item's id goes to the chat.
            Dispatcher.RegisterEvent<DuelChatItemContentModel>(window.chatItemClicked, item => stateModel.Chat.NotifyPlayerChat(item.Id), 100);
            Dispatcher.RegisterEvent<BuffModel>(window.buffBought, buff => ChangeState<ShopWindowState>().ShowCategory(ShopItemType.BUFF).SetupEnterModel(ShopEnterModel.FromBuffIcon(buff)), 100);
            // Equip and unequip results are ignored on both success and failure.
            Dispatcher.RegisterEvent<BuffModel>(window.buffEquipped, buff => Game.BuffManager.EquipBuff(buff, DoNothing, DoNothing), 100);
            Dispatcher.RegisterEvent<BuffModel>(window.buffUnequipped, buff => Game.BuffManager.UnequipBuff(buff, DoNothing, DoNothing), 100);
            Dispatcher.RegisterEvent(window.howToPlayClicked, () => ChangeState<HowToPlayWindowState>(), 100);
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            stateModel.update += OnDuelUpdate;
            // Checked at once on resume, since the duel may have finished while paused.
            OnDuelUpdate();
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            stateModel.update -= OnDuelUpdate;
        }

        private void OnDuelUpdate()
        {
            if (stateModel.State == DuelState.FINISHED)
            {
                // The window is told first, then the summary replaces this state on the stack.
                window.OnFinishDuel();
                Game.GameStateMachine.PopAndAddState<DuelSummaryWindowState>().Setup(stateModel);
            }
        }

        private void OnLureSelected(LureModel lure)
        {
            // The lure goes into the player's equipment before the manager is told to update.
            Game.PlayerManager.Player.Equipment.LureModel = lure;
            Game.EquipmentManager.UpdateEquipment();
            window.NotifyEquippedLureChanged(lure);
        }

        private void OnStartFishing()
        {
            // A NORMAL minigame, given this duel and the equipment as it is now.
            ChangeState<MinigameWaitForCatchState>().Setup(MinigameType.NORMAL, stateModel, Game.PlayerManager.Player.Equipment);
        }

        /// <summary>
        /// Leaving gives the duel up to the server's clock: the main screen shows its result when it comes.
        /// </summary>
        private void OnLeaveClicked()
        {
            // BeforeClose runs before the stack goes back to the main screen.
            BeforeClose();
            Game.GameStateMachine.BackToMainscreen();
        }

        protected override void OnCloseButtonClicked()
        {
            // Closing is the same as leaving.
            OnLeaveClicked();
        }
    }
}

/*
 * Duel intro screen, set up with a player profile and a DuelInitModel. After the new-state
 * animation ends, it plays the match-start sound after 0.1 s and waits 2 s, then Finish moves on
 * to fish choice or the duel main screen. A blende click finishes early, and both back buttons are
 * ignored.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.View.Windows;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class PlayerVsPlayerState : WindowState<PlayerVsPlayerState, PlayerVsPlayerWindow, PlayerProfileModel, DuelInitModel>
	{
        /// <summary>
        /// Finish can be reached from both the blende click and the 2 s coroutine. This flag makes
        /// only the first call change state.
        /// </summary>
        private bool wasFinished;

		protected override void CreateDispatcher()
		{
			base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.blendeClicked, Finish, 100);
		}

        public override void AfterAnimation(AnimationType type)
        {
            base.AfterAnimation(type);
            // Only the new-state animation starts the timer and sound; other animation types do
            // nothing extra.
            if (type == AnimationType.NewStateAnimation)
            {
                Utils.Timer.AddTask(() => { Game.SoundManager.PlaySoundEffect(SoundName.PVP_MATCH_START, false); }, 0.1f, false);
                StartCoroutine(DoFinish());
            }
        }

        IEnumerator DoFinish()
        {
            yield return new WaitForSeconds(2f);
            Finish();
        }

		private void Finish()
		{
            if (wasFinished)
            {
                return;
            }
            wasFinished = true;
            // ShouldChooseFish on the DuelInitModel picks the target state: DuelChooseFishState
            // gets that init model, and otherwise DuelMainscreenState gets the duel manager's
            // current model.
            if (stateModel2.ShouldChooseFish)
            {
                Game.GameStateMachine.PopAndAddState<DuelChooseFishState>().Setup(stateModel2);
            }
            else
            {
                Game.GameStateMachine.PopAndAddState<DuelMainscreenState>().Setup(Game.DuelsManager.Model);
            }
		}

        public override void OnNativeBackButtonClicked()
        {
            //NOOP
        }

        protected override void OnBackButtonClicked()
        {
            //NOOP
        }
    }
}

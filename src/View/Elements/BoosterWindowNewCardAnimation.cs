/*
 * Drives a new-card animation: Setup picks the visual state and sets the animator's "new" flag for
 * any non-default state.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterWindowNewCardAnimation : MonoBehaviour
	{
		private static readonly int NEW_CARD_PARAMETER_HASH = Animator.StringToHash("new");

		[SerializeField]
		private Animator animator;
		[SerializeField]
		private NewCardAnimationStateSwitch stateSwitch;

		public void Setup(NewCardAnimationStateSwitch.State state)
		{
			stateSwitch.Switch(state);
			animator.SetBool(NEW_CARD_PARAMETER_HASH, state != default(NewCardAnimationStateSwitch.State));
		}

		public void Hide()
		{
			// Only the flag is cleared; the state switch keeps its last state.
			animator.SetBool(NEW_CARD_PARAMETER_HASH, false);
		}
	}
}

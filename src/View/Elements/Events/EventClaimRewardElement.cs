using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Events
{
	/// <summary>
	/// A reward of an event waiting to be claimed; a tap on its button asks for the reward it shows.
	/// </summary>
	public abstract class EventClaimRewardElement<TRewardModel> : MonoBehaviour
	{
		public OrderedDelegate<TRewardModel> clicked = new OrderedDelegate<TRewardModel>();

		[SerializeField] private Gui.Button claimButton;

		/// <summary>
		/// The reward shown, set by the element's Setup.
		/// </summary>
		protected TRewardModel Model { get; set; }

		protected virtual void Awake()
		{
			claimButton.clicked += button => clicked.Invoke(Model);
		}
	}
}

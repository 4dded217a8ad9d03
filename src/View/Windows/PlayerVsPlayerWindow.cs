using Assets.Code.Gui;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The player facing the opponent found, before a duel; a tap on the blend goes on.
	/// </summary>
	public class PlayerVsPlayerWindow : Window, ISetupable<PlayerProfileModel, DuelInitModel>
	{
		public OrderedDelegate blendeClicked = new OrderedDelegate();

		[SerializeField]
		private ButtonInjector blendeButton;

		protected override void Awake()
		{
			base.Awake();
			blendeButton.clicked += blendeClicked.Invoke;
		}

		public void Setup(PlayerProfileModel player, DuelInitModel duel)
		{
		}
	}
}

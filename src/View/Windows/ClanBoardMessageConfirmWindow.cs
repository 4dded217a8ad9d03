using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Asks whether to post a message on the clan board: confirm tells true for yes and false for no.
	/// </summary>
	public class ClanBoardMessageConfirmWindow : Window
	{
		public OrderedDelegate<bool> confirm = new OrderedDelegate<bool>();

		[SerializeField]
		private ButtonInjector yesButton;

		[SerializeField]
		private ButtonInjector noButton;

		protected override void Awake()
		{
			base.Awake();
			yesButton.clicked += () => confirm.Invoke(true);
			noButton.clicked += () => confirm.Invoke(false);
		}
	}
}

using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The clan's chest: the points gathered of those that fill it, and the button that opens it, on while the
	/// player may open it (in the clan, the chest full and not opened by the player yet). It follows the clan's
	/// updates.
	/// </summary>
	public class ClanPackWindow : Window, ISetupable<ClanPackWindow.Model>
	{
		public class Model
		{
			public ClanModel clanModel;
			public ClanModel myClanModel;
		}

		public OrderedDelegate openChest = new OrderedDelegate();

		[SerializeField] private TextContent chestPoints;
		[SerializeField] private ButtonInjector openChestButton;

		private ClanModel clan;

		protected override void Awake()
		{
			base.Awake();
			openChestButton.clicked += openChest;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (clan != null)
			{
				clan.update -= Refresh;
			}
		}

		public void Setup(Model model)
		{
			if (clan != null)
			{
				clan.update -= Refresh;
			}
			clan = model.clanModel;
			clan.update += Refresh;
			Refresh();
		}

		private void Refresh()
		{
			chestPoints.Text = clan.ChestPoints + "/" + clan.ChestPointsRequired;
			openChestButton.Component.SetEnabled(clan.CanOpenChest);
		}
	}
}

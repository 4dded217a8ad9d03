using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The card album: the player's lures among the fish the player can see, opened on one lure.
	/// </summary>
	public class CardAlbumWindow : Window, ISetupable<CardAlbumWindow.Model>
	{
		public class Model
		{
			public ICollection<LureModel> lures;
			public VisibleFishModel visibleFish;
			public LureModel selectedLure;
		}

		public void Setup(Model model)
		{
		}
	}
}

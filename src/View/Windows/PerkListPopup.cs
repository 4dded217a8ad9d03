using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Lists perks, as tapped on a perk preview.
	/// </summary>
	public class PerkListPopup : Window, ISetupable<List<BasePerkModel>>
	{
		public void Setup(List<BasePerkModel> perks)
		{
		}
	}
}

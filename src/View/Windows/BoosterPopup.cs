using Assets.Code.Model;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// A booster: what it holds, its icon and its price in the shop.
	/// </summary>
	public class BoosterPopup : Window, ISetupable<BoosterPopupModel>
	{
		public void Setup(BoosterPopupModel model)
		{
		}
	}
}

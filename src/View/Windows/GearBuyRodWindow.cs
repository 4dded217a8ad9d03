using Assets.Code.Model;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// A booster that holds a given rod card, offered as buying the rod.
	/// </summary>
	public class GearBuyRodWindow : Window, ISetupable<BoosterPopupModel>
	{
		public void Setup(BoosterPopupModel model)
		{
		}
	}
}

using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The gear of a fishery: its rods and extended gear.
	/// </summary>
	public class GearWindow : Window, ISetupable<FisheryModel>
	{
		public void Setup(FisheryModel fishery)
		{
		}
	}
}

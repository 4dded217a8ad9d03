using Assets.Code.Model.Player;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// One lure card in detail.
	/// </summary>
	public class CardDetailWindow : Window, ISetupable<LureModel>
	{
		public void Setup(LureModel model)
		{
		}
	}
}

using Assets.Code.Enums;
using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The shop, opened on a category of items.
	/// </summary>
	public class ShopWindow : Window
	{
		public void ShowCategory(ShopItemType category)
		{
		}
	}
}

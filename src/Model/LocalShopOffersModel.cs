using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model
{
	/// <summary>
	/// The ids of the shop's offers that are new to the player.
	/// </summary>
	public class LocalShopOffersModel : BaseUpdatableModel
	{
		public List<string> NewItemsIds { get; private set; } = new List<string>();

		public void Update(List<string> newItemsIds)
		{
			if (newItemsIds.SequenceEqual(NewItemsIds))
			{
				return;
			}
			NewItemsIds = newItemsIds;
			SignalUpdate();
		}
	}
}

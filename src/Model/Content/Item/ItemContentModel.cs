/*
 * Base model that only carries an item's id, set once at construction.
 */
namespace Assets.Code.Model.Content.Item
{
	public class ItemContentModel
	{
		public ItemContentModel(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
	}
}

namespace Assets.Code.Model
{
    /// <summary>
    /// How many shop items the player has not seen yet.
    /// </summary>
    public class NewItemsModel : BaseUpdatableModel
    {
        private int newItemsCount;

        public int NewItemsCount
        {
            get { return newItemsCount; }
            set { UpdateValue(ref newItemsCount, value); }
        }
    }
}

using Assets.Code.Model.Content.Item;

namespace Assets.Code.Model.Item
{
    /// <summary>
    /// The player's side of a content item: the content it stands for and how many the player has.
    /// </summary>
    public class TranslatableContentItemModel<T> : BaseUpdatableModel where T : TranslatableItemContentModel
    {
        protected readonly T contentItem;

        private int amount;

        public TranslatableContentItemModel(T contentItem)
        {
            this.contentItem = contentItem;
        }

        public string Id
        {
            get { return contentItem.Id; }
        }

        public string TranslationId
        {
            get { return contentItem.TranslationId; }
        }

        public int Amount
        {
            get { return amount; }
            protected set { UpdateValue(ref amount, value); }
        }

        /// <summary>
        /// How many notifications the item shows; none unless a subclass says otherwise.
        /// </summary>
        public virtual int GetAmountNotification()
        {
            return 0;
        }
    }
}

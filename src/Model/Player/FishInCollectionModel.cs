using Assets.Code.Model.Content.Fish;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// One fish of a collection as the player has it: whether it has been seen, and the stars of the
    /// biggest one caught.
    /// </summary>
    public class FishInCollectionModel
    {
        public FishInCollectionModel(FishContentModel fish, bool isVisible, int fishSizeIntValue)
        {
            Fish = fish;
            IsVisible = isVisible;
            FishSizeIntValue = fishSizeIntValue;
        }

        public FishContentModel Fish { get; }

        public bool IsVisible { get; }

        public int FishSizeIntValue { get; }
    }
}

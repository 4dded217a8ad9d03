using Assets.Code.Model.Player;
using Assets.Code.View.Elements;

namespace Assets.Code.Gui
{
    /// <summary>
    /// A slot of the fish collections.
    /// </summary>
    public class CollectionSlotElement : SetupableElement<FishCollectionModel>
    {
    }
}

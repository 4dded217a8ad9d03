/*
 * Implements ISetupable for fish collections by forwarding each FishCollectionModel straight to
 * the wrapped collection slot element.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Model.Player;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class CollectionSlotElementInjector : TemplatedInjector<CollectionSlotElement>, global::Dallato.ISetupable<FishCollectionModel>
    {
        public void Setup(FishCollectionModel collectionModel)
        {
            Component.Setup(collectionModel);
        }
    }
}

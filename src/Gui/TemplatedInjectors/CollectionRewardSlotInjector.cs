/*
 * Templated injector for CollectionRewardSlot that adds no members or setup logic.
 */
using Dallato = global::Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class CollectionRewardSlotInjector : TemplatedInjector<View.Elements.CollectionRewardSlot> { }
}

/*
 * Implements the two-argument ISetupable contract by passing a buff model and the equipment model
 * together to the wrapped BigBuffSlot.
 */
using Dallato = global::Dallato;
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements.Buffs;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BigBuffSlotInjector : TemplatedInjector<BigBuffSlot>, Dallato::ISetupable<BuffModel, EquipmentModel>
    {
        public void Setup(BuffModel buffModel, EquipmentModel equipement)
        {
            Component.Setup(buffModel, equipement);
        }
    }
}

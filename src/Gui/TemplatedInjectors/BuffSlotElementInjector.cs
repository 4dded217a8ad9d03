/*
 * Templated injector for BuffSlotElement that adds no members or setup logic.
 */
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BuffSlotElementInjector : TemplatedInjector<View.Elements.Buffs.BuffSlotElement> { }
}

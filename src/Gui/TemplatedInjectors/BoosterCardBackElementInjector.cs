/*
 * Templated injector for BoosterCardBackElement that adds no members or setup logic.
 */
using Dallato = global::Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BoosterCardBackElementInjector : TemplatedInjector<Assets.Code.View.Elements.BoosterCardBackElement> { }
}

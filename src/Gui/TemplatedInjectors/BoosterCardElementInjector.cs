/*
 * Templated injector for BoosterCardElement that adds no members or setup logic.
 */
using Dallato = global::Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BoosterCardElementInjector : TemplatedInjector<Assets.Code.View.Elements.BoosterCardElement> { }
}

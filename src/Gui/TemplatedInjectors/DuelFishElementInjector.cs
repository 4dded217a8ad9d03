/*
 * Internal templated injector for DuelFishElement that adds no extra logic.
 */
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
    internal class DuelFishElementInjector : TemplatedInjector<View.Elements.Duel.DuelFishElement> { }
}

/*
 * Internal templated injector for DuelPlayerElement that adds no extra logic.
 */
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
    internal class DuelPlayerElementInjector : TemplatedInjector<View.Elements.Duel.DuelPlayerElement> { }
}

/*
 * Templated injector for DuelBoosterElement that adds no members or setup logic.
 */
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class DuelBoosterElementInjector : TemplatedInjector<Assets.Code.View.Elements.Duel.DuelBoosterElement> { }
}

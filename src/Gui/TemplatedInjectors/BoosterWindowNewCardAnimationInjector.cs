/*
 * Templated injector for the booster window's new-card animation element, with no extra logic.
 */
using Dallato = global::Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BoosterWindowNewCardAnimationInjector : TemplatedInjector<Assets.Code.View.Elements.BoosterWindowNewCardAnimation> { }
}

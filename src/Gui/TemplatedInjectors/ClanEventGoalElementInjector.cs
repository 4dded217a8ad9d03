/*
 * Templated injector for ClanEventGoalElement that adds no members or setup logic.
 */
using UnityEngine;
using Assets.Code.View.Elements.Events.ClanEvents;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanEventGoalElementInjector : TemplatedInjector<ClanEventGoalElement> { }
}

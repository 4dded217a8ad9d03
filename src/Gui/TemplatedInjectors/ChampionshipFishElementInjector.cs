/*
 * Templated injector for ChampionshipFishElement that adds no members or setup logic.
 */
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class ChampionshipFishElementInjector : TemplatedInjector<Assets.Code.View.Elements.ChampionshipFishElement> { }
}

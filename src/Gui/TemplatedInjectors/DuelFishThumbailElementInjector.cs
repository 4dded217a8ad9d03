/*
 * Templated injector for the duel fish thumbnail element that declares no extra members.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;
using Assets.Code.View.Elements.Duel;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class DuelFishThumbailElementInjector : TemplatedInjector<DuelFishThumbailElement> { }
}

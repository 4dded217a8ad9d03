/*
 * Templated injector for the clan event reward-claim element; it declares no fields or methods.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.View.Elements.Events;
using Assets.Code.View.Elements.Events.ClanEvents;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class ClanEventClaimRewardElementInjector : TemplatedInjector<ClanEventClaimRewardElement> { }
}

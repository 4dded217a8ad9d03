/*
 * After base initialisation, passes the inspector flag controlling reversed fish order on non-full
 * profiles to the duel profile element.
 */
using Assets.Code.View.Elements.Duel;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class DuelPlayerProfileElementInjector : TemplatedInjector<DuelPlayerProfileElement>
    {
		[SerializeField] private bool reverseFishOrderIfNotFull = false;

        protected override void InitInstance()
        {
			base.InitInstance();
			Component.SetReverseFishOrderIfNotFull(reverseFishOrderIfNotFull);
		}
    }
}

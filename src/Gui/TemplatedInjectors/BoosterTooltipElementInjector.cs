/*
 * After base initialisation, passes the inspector flip flag to the booster tooltip through
 * SetupFlip.
 */
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class BoosterTooltipElementInjector : TemplatedInjector<Assets.Code.View.Elements.BoosterTooltipElement>
    {
		[SerializeField] private bool flip;

        protected override void InitInstance()
        {
			base.InitInstance();
			Component.SetupFlip(flip);
		}
    }
}

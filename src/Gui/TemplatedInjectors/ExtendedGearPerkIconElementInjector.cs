/*
 * After base initialisation, tells the perk icon element whether to show the fish icon, using an
 * inspector flag that defaults to false.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkIconElementInjector : TemplatedInjector<ExtendedGearPerkIconElement>
    {
        [UnityEngine.SerializeField]
        private bool showFishIcon;

        protected override void InitInstance()
        {
            base.InitInstance();

            Component.SetupShowFishIcon(showFishIcon);
        }
    }
}

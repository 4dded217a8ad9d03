/*
 * After base initialisation, sets whether the clan avatar reacts to clicks, using an inspector
 * flag that defaults to true.
 */
using Assets.Code.View.Elements.Clans;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanAvatarElementInjector : TemplatedInjector<ClanAvatarElement>
    {
		[UnityEngine.SerializeField] private bool isClickable = true;

        protected override void InitInstance()
        {
			base.InitInstance();
			Component.SetClickable(isClickable);
		}
    }
}

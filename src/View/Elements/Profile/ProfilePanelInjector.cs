using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// Injector of the profile tab.
	/// </summary>
	public class ProfilePanelInjector : TabbedWindowPanelInjector<ProfilePanel, PlayerProfileModel>
	{
		public void SetFishWasCaught(bool caught)
		{
			Component.SetFishWasCaught(caught);
		}
	}
}

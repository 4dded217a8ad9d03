using Dallato.Interfaces;

namespace Assets.Code.View.Injectors
{
	/// <summary>
	/// Injector of a tab button; a subclass names the panel its tab turns on.
	/// </summary>
	public class TabButtonInjector : RadioButtonInjector
	{
		protected virtual IActivatable TabPanelInjector
		{
			get { return null; }
		}

		/// <summary>
		/// Shows or hides the tab's panel, if the tab names one.
		/// </summary>
		public void SetPanelActive(bool active)
		{
			if (TabPanelInjector != null)
			{
				TabPanelInjector.SetActive(active);
			}
		}
	}
}

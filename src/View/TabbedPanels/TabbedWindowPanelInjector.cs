using Assets.Code.Gui.TemplatedInjectors;
using Dallato.Interfaces;

namespace Assets.Code.View.TabbedPanels
{
	/// <summary>
	/// Injector of a tab panel, set up with the panel's model.
	/// </summary>
	public class TabbedWindowPanelInjector<TPanel, TModel> : SetupableTemplatedInjector<TPanel, TModel>, IActivatable
		where TPanel : TabbedWindowPanel<TModel>
	{
		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
		}
	}
}

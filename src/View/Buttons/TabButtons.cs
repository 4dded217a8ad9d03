using Assets.Code.Gui;
using Assets.Code.View.Injectors;

namespace Assets.Code.View.Buttons
{
	/// <summary>
	/// The radio buttons of the tabs of a window: the selected tab's panel shows, the other tabs'
	/// panels hide.
	/// </summary>
	public class TabButtons : RadioButtons
	{
		protected override void Awake()
		{
			base.Awake();
			RegisterOnButtonSelectedCallback(OnTabSelected);
		}

		private void OnTabSelected(Button selected)
		{
			foreach (TemplatedButtonInjector<Button> injector in Injectors)
			{
				TabButtonInjector tab = injector as TabButtonInjector;
				if (tab != null)
				{
					tab.SetPanelActive(tab.Component == selected);
				}
			}
		}
	}
}

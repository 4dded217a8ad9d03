using System;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Dallato;

namespace Assets.Code.View.Injectors
{
	/// <summary>
	/// Injector of a button: passes the button's clicks and toggles on as its own. The users chain methods, lambdas and their own
	/// ordered delegates to clicked.
	/// </summary>
	public class TemplatedButtonInjector<T> : TemplatedInjector<T> where T : Button
	{
		public OrderedDelegate clicked = new OrderedDelegate();

		public event Action<bool> toggled;

		protected override void InitInstance()
		{
			base.InitInstance();
			// InitInstance may run again (first use before waking, then waking), so the button is
			// listened to once.
			Component.clicked -= OnClicked;
			Component.clicked += OnClicked;
			Component.toggled -= OnToggled;
			Component.toggled += OnToggled;
		}

		private void OnToggled(bool isToggled)
		{
			if (toggled != null)
				toggled(isToggled);
		}

		private void OnClicked(Button button)
		{
			clicked.Invoke();
		}
	}
}

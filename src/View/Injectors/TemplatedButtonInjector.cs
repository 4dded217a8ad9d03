using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Dallato;

namespace Assets.Code.View.Injectors
{
	/// <summary>
	/// Injector of a button: passes the button's clicks on as its own. The users chain methods, lambdas and their own
	/// ordered delegates to clicked.
	/// </summary>
	public class TemplatedButtonInjector<T> : TemplatedInjector<T> where T : Button
	{
		public OrderedDelegate clicked = new OrderedDelegate();

		protected override void InitInstance()
		{
			base.InitInstance();
			// InitInstance may run again (first use before waking, then waking), so the button is
			// listened to once.
			Component.clicked -= OnClicked;
			Component.clicked += OnClicked;
		}

		private void OnClicked(Button button)
		{
			clicked.Invoke();
		}
	}
}

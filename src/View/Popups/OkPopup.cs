using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Popups
{
	/// <summary>
	/// A message with one button: a title and a description, given as lockit keys, and ok.
	/// </summary>
	public class OkPopup : Window, ISetupable<string, string>
	{
		public OrderedDelegate ok = new OrderedDelegate();

		[SerializeField]
		private ButtonInjector okButton;

		protected override void Awake()
		{
			base.Awake();
			okButton.clicked += ok.Invoke;
		}

		public void Setup(string titleKey, string descriptionKey)
		{
		}
	}
}

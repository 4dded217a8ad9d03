using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Popups
{
	/// <summary>
	/// A question with two buttons: a title and a description, given as lockit keys; the answer is true for ok and
	/// false for cancel.
	/// </summary>
	public class OkCancelPopup : Window, ISetupable<string, string>
	{
		public OrderedDelegate<bool> answered = new OrderedDelegate<bool>();

		[SerializeField]
		private ButtonInjector okButton;

		[SerializeField]
		private ButtonInjector cancelButton;

		protected override void Awake()
		{
			base.Awake();
			okButton.clicked += () => answered.Invoke(true);
			cancelButton.clicked += () => answered.Invoke(false);
		}

		public void Setup(string titleKey, string descriptionKey)
		{
		}
	}
}

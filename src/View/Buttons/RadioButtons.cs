using Assets.Code.Gui;
using Assets.Code.View.Injectors;
using UnityEngine;

namespace Assets.Code.View.Buttons
{
	/// <summary>
	/// Radio buttons over the button injectors set in the inspector.
	/// </summary>
	public class RadioButtons : TemplatedRadioButtons<Button>
	{
		[SerializeField]
		private RadioButtonInjector[] buttons;

		protected override TemplatedButtonInjector<Button>[] Injectors
		{
			get { return buttons; }
		}
	}
}

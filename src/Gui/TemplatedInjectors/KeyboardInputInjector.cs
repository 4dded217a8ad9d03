using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides KeyboardInput component by TemplatedInjector.
	/// Should be bound with KeyboardInput's prefab.
	/// </summary>
	internal class KeyboardInputInjector : TemplatedInjector<KeyboardInput>
	{
		[SerializeField]
		private string placeholderLockit = "";

		[SerializeField]
		private GameObject inputHintTitle;
		
		protected override void InitInstance()
		{
			base.InitInstance();
			
			Component.placeholderText = Lockit.GetLockit(placeholderLockit);
			// The hint title is shown only while the input text is empty. Nothing here sets it on
			// initialisation; it waits for the first text change.
			Component.textChanged += OnTextChanged;
		}

		private void OnTextChanged()
		{
			if (inputHintTitle != null)
			{
				inputHintTitle.SetActive(string.IsNullOrEmpty(Component.Text));
			}
		}
	}
}

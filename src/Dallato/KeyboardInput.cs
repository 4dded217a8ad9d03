using System;

namespace Dallato
{
	/// <summary>
	/// A text field typed into with the device's keyboard. The placeholder is what the field
	/// shows while its text is empty.
	/// </summary>
	public class KeyboardInput : Widget
	{
		public string placeholderText = "";

		public event Action textChanged;

		/// <summary>
		/// Raised when the player confirms the text with the keyboard's confirm key.
		/// </summary>
		public event Action<KeyboardInput> onSubmit;

		/// <summary>
		/// Raised when the field starts taking the keyboard's typing.
		/// </summary>
		public event Action<KeyboardInput> onFocus;

		/// <summary>
		/// Raised when the field stops taking the keyboard's typing.
		/// </summary>
		public event Action<KeyboardInput> onDefocus;

		private bool focused;

		private string text = "";

		/// <summary>
		/// Setting another text raises textChanged.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;

				text = value;
				if (textChanged != null)
					textChanged();
			}
		}

		/// <summary>
		/// From now on a tap on the field opens the keyboard, so the field takes the typing.
		/// </summary>
		public void enableOpenOnTap()
		{
			gameObject.GetGestureHandlers().tap.Add(info =>
			{
				Focus();
				return true;
			});
		}

		private void Focus()
		{
			if (focused)
				return;

			focused = true;
			if (onFocus != null)
				onFocus(this);
		}

		/// <summary>
		/// The keyboard closes: the field stops taking the typing.
		/// </summary>
		public void Defocus()
		{
			if (!focused)
				return;

			focused = false;
			if (onDefocus != null)
				onDefocus(this);
		}
	}
}

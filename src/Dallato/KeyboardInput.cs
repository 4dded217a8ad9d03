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
		/// Typing into the field ends. Text holds every character typed, as the device keyboard
		/// gives them, so nothing is left to take over.
		/// </summary>
		public void Defocus()
		{
		}
	}
}

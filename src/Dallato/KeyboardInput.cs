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
	}
}

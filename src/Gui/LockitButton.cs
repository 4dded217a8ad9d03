using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A button whose label is a translated text.
	/// </summary>
	public class LockitButton : Button
	{
		[SerializeField] private LockitTextContent label;

		/// <summary>
		/// Text shown after the translated label, as a count beside it.
		/// </summary>
		public void SetExtraText(string extraText)
		{
			label.ExtraText = extraText;
		}
	}
}

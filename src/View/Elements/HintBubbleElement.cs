using Assets.Code.Gui.StateSwitches;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A hint bubble with a text, pointing the way its orientation says; shown and hidden on
	/// demand.
	/// </summary>
	public class HintBubbleElement : MonoBehaviour
	{
		[SerializeField]
		private HintBubbleStateSwitch orientation;

		[SerializeField]
		private TextContent text;

		public void SetOrientation(HintBubbleStateSwitch.State state)
		{
			orientation.Switch(state);
		}

		public void SetText(string value)
		{
			text.Text = value;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}

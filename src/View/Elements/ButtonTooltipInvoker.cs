/*
 * Shows the referenced tooltip when the button is clicked. The tooltip's text is replaced first
 * only when the text option holds a direct value; otherwise the tooltip keeps its existing
 * content.
 */
using Assets.Code.Gui;
using Assets.Code.View.Elements;
using Dallato.Options;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class ButtonTooltipInvoker : MonoBehaviour
	{
		[SerializeField]
		private TooltipElementReference tooltip;
		[SerializeField]
		private ButtonElementReference button;
		[SerializeField]
		private StringOption text;

		private void Start()
		{
			button.Get().clicked += delegate(Button b)
			{
				ShowTooltip();
			};
		}

		protected virtual void ShowTooltip()
		{
			if (text.Source == OptionSource.Value)
			{
				tooltip.Get().Setup(text.GetValue(""));
			}
			tooltip.Get().Show();
		}
	}
}

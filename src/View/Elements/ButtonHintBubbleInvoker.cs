/*
 * Shows the referenced hint bubble each time the referenced button is clicked; the handler is
 * attached once in Start.
 */
using Assets.Code.Gui;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class ButtonHintBubbleInvoker : MonoBehaviour
	{
		[SerializeField]
		private HintBubbleReference bubble;
		[SerializeField]
		private ButtonElementReference button;

		private void Start()
		{
			this.button.Get().clicked += delegate(Button button)
			{
				bubble.Get().Show();
			};
		}
	}
}

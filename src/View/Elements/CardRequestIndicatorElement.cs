/*
 * Shows a count and its indicator only when the count is positive, and raises its button's clicks
 * again as clicked.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Dallato;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class CardRequestIndicatorElement : MonoBehaviour
	{
		public event Action clicked;

		[SerializeField]
		private TextContent value;
		[SerializeField]
		private Button button;
		[SerializeField]
		private ElementVisibilityStateSwitch visibilityStateSwitch;

		private void Awake()
		{
			button.clicked += OnButtonClicked;
		}

		public void Setup(int count)
		{
			// The text is written even for 0, so it is current when the indicator shows again.
			value.Text = count.ToString();
			visibilityStateSwitch.Visible = count > 0;
		}

		private void OnButtonClicked(Button button)
		{
			if (clicked != null)
			{
				clicked();
			}
		}
	}
}

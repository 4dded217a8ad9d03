/*
 * Shows a localized label with a lure count, and hides the whole object when the count is zero or
 * negative.
 */
using UnityEngine;
using Dallato;
using Assets.Code.Utils;


namespace Assets.Code.View.Elements
{
	public class BoosterLegendaryLuresElement : MonoBehaviour, ISetupable<int>
	{
		[SerializeField]
		private TextContent numOfLuresText;
		[SerializeField]
		private string prefix;

		public void Setup(int model)
		{
			if (model > 0)
			{
				gameObject.SetActive(true);
				SetupLuresText(model);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}

		private void SetupLuresText(int count)
		{
			// With a count of 2 the text reads the localized prefix followed by " x2".
			numOfLuresText.Text = $"{Lockit.GetLockit(prefix)} x{count.ToString()}";
		}
	}
}

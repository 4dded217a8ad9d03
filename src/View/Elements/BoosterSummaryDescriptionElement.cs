/*
 * Writes the text of a parameterized translation model into a text field each time the model
 * changes.
 */
using Assets.Code.Model;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterSummaryDescriptionElement : SetupableElement<ParametrizedTranslationModel>
	{
		[SerializeField]
		private TextContent text;

		protected override void OnModelChanged()
		{
			text.Text = model.Text;
		}
	}
}

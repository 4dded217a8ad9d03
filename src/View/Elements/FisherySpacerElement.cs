using Assets.Code.Model.Content;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The heading over a fishery's group in a list of lures: the fishery's name.
	/// </summary>
	public class FisherySpacerElement : SetupableElement<FisheryContentModel>
	{
		[SerializeField] private LockitTextContent fisheryName;

		protected override void OnModelChanged()
		{
			fisheryName.Text = model.TranslationId;
		}
	}
}

using Assets.Code.Model.Content.Fish;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The icon button of a fish, set up with the fish; nothing listens to its presses.
	/// </summary>
	public class FishElement : MonoBehaviour, ISetupable<FishContentModel>
	{
		public void Setup(FishContentModel fish)
		{
		}
	}
}

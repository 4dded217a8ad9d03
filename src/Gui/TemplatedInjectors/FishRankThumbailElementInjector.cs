using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FishRankThumbailElement component by TemplatedInjector.
	/// Should be bound with FishRankThumbailElement's prefab.
	/// </summary>
	internal class FishRankThumbailElementInjector : TemplatedInjector<FishRankThumbailElement>
	{
	}
}

using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RankingPlaceElement component by TemplatedInjector.
	/// Should be bound with RankingPlaceElement's prefab.
	/// </summary>
	public class RankingPlaceElementInjector : TemplatedInjector<RankingPlaceElement>
	{
	}
}

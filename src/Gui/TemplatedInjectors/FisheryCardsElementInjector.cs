using Assets.Code.View.Elements.Gear;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FisheryCardsElement component by TemplatedInjector.
	/// Should be bound with FisheryCardsElement's prefab.
	/// </summary>
	public class FisheryCardsElementInjector : TemplatedInjector<FisheryCardsElement>
	{
	}
}

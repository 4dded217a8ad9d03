using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ChallengeMainscreenButton component by TemplatedInjector.
	/// Should be bound with ChallengeMainscreenButton's prefab.
	/// </summary>
	public class ChallengeMainscreenButtonInjector : TemplatedInjector<ChallengeMainscreenButton>
	{
	}
}

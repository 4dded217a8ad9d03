using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ProfileProgressSlotElement component by TemplatedInjector.
	/// Should be bound with ProfileProgressSlotElement's prefab.
	/// </summary>
	internal class ProfileProgressSlotElementInjector : TemplatedInjector<ProfileProgressSlotElement>, ISetupable<FisheryModel>
	{
		public void Setup(FisheryModel model)
		{
			// Passes the model straight through; reading Component creates the instance if needed.
			Component.Setup(model);
		}
	}
}

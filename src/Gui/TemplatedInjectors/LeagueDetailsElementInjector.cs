using UnityEngine;
using Assets.Code.View.Elements;
using Dallato;
using Assets.Code.Model;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LeagueDetailsElement component by TemplatedInjector.
	/// Should be bound with LeagueDetailsElement's prefab.
	/// </summary>
	internal class LeagueDetailsElementInjector : TemplatedInjector<LeagueDetailsElement>, Dallato.ISetupable<RankInfoEntryModel>
	{
		/// <summary>
		/// Setup is delegated to the component, creating the instance first if needed.
		/// </summary>
		public void Setup(RankInfoEntryModel model)
		{
			Component.Setup(model);
		}
	}
}

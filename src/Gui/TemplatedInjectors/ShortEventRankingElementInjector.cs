using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.View.Elements.Events.ShortEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShortEventRankingElement component by TemplatedInjector.
	/// Should be bound with ShortEventRankingElement's prefab.
	/// </summary>
	internal class ShortEventRankingElementInjector : TemplatedInjector<ShortEventRankingElement>, ISetupable<ShortEventRankingEntryModel>
	{
		public void Setup(ShortEventRankingEntryModel model)
		{
			// Reading Component instantiates the template if it does not exist yet.
			Component.Setup(model);
		}
	}
}

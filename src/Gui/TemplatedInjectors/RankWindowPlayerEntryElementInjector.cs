using Assets.Code.Model.Duels;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RankWindowPlayerEntryElement component by TemplatedInjector.
	/// Should be bound with RankWindowPlayerEntryElement's prefab.
	/// </summary>
	internal class RankWindowPlayerEntryElementInjector : TemplatedInjector<RankWindowPlayerEntryElement>, ISetupable<DuelRankingEntryModel>
	{
		[SerializeField]
		private bool isPlayer;
		
		/// <summary>
		/// The player flag is applied in Awake, before any Setup call.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			
			Component.SetIsPlayer(isPlayer);
		}

		public void Setup(DuelRankingEntryModel model)
		{
			Component.Setup(model);
		}
	}
}

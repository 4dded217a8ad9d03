using UnityEngine;
using Assets.Code.View.Elements;
using Dallato;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RankingPlayerElement component by TemplatedInjector.
	/// Should be bound with RankingPlayerElement's prefab.
	/// </summary>
	public class RankingPlayerElementInjector : TemplatedInjector<RankingPlayerElement>
	{
		[SerializeField]
		private bool showRank = true;
		
		/// <summary>
		/// Runs in Awake, so reading Component instantiates the template immediately.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			
			Component.ShowRank(showRank);
		}
	}
}

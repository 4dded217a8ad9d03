using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LeagueIconElement component by TemplatedInjector.
	/// Should be bound with LeagueIconElement's prefab.
	/// </summary>
	public class LeagueIconElementInjector : TemplatedInjector<LeagueIconElement>
	{
		[SerializeField]
		private bool allowTap = true;
		
		protected override void InitInstance()
		{
			base.InitInstance();
			// Tap handling is configured per placement from the inspector.
			Component.SetupAllowTap(allowTap);
		}
	}
}

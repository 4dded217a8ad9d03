using UnityEngine;
using Assets.Code.View.Elements.Perk;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PerkShufflePanel component by TemplatedInjector.
	/// Should be bound with PerkShufflePanel's prefab.
	/// </summary>
	public class PerkShufflePanelInjector : TemplatedInjector<PerkShufflePanel>
	{
	}
}

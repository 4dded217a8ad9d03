/*
 * Tab button whose tab panel is an OldGearPerksPanel.
 */
using Assets.Code.View.Injectors;
using Dallato.Interfaces;

namespace Assets.Code.View.Elements.Gear
{
	public class GearPerksTabButtonInjector : TabButtonInjector
	{
		// Serialized fields
		[UnityEngine.SerializeField] private OldGearPerksPanel panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}

/*
 * Tab button whose tab panel is a GearRodsPanel.
 */
using Assets.Code.View.Injectors;
using Dallato.Interfaces;

namespace Assets.Code.View.Elements.Gear
{
	public class GearRodsTabButtonInjector : TabButtonInjector
	{
		// Serialized fields
		[UnityEngine.SerializeField] private GearRodsPanel panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}

using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// Tells what the premium version of a gear gives: its proficiency multiplier, and whether the gear is premium.
	/// </summary>
	public class ExtendedGearPremiumInfoElement : TooltipElement
	{
		[SerializeField] private TextContent proficiencyMultiplier;
		[SerializeField] private ToggleStateSwitch premiumStateSwitch;

		public void Setup(ExtendedGearModel gear)
		{
			proficiencyMultiplier.Text = gear.PremiumProfficiencyMultiplier.ToString();
			premiumStateSwitch.Switch(gear.IsPremium);
		}
	}
}

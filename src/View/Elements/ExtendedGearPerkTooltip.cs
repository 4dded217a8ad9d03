using Assets.Code.Model.Equipement;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The tooltip of an extended gear perk: the perk's name, or nothing for an empty slot.
	/// </summary>
	public class ExtendedGearPerkTooltip : TemplatedTooltipElement<BasePerkModel>
	{
		[SerializeField] private LockitTextContent perkName;

		protected override void OnModelChanged()
		{
			perkName.Text = Model != null && Model.HasPerk ? Model.PerkModel.TranslationId : "";
		}
	}
}

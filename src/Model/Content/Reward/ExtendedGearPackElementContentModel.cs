/*
 * Turns an extended gear item into a GEAR pack element. The base call passes ExtendedGearPackIcon
 * as both the small and the large icon, along with the gear's asset model.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.ExtendedGear;

namespace Assets.Code.Model.Content.Reward
{
	public class ExtendedGearPackElementContentModel : PackElementContentModel
	{
		public ExtendedGearPackElementContentModel(ExtendedGearContentModel gear) 
			: base(gear.Id, gear.TranslationId, gear.ExtendedGearPackIcon, gear.ExtendedGearPackIcon, gear.AssetModel)
		{

		}

		public override PackElementType Type => PackElementType.GEAR;
	}
}

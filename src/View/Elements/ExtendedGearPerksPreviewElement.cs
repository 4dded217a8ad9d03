namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The preview of an extended gear perk, shown as a slot is.
	/// </summary>
	public class ExtendedGearPerksPreviewElement : ExtendedGearPerkSlotElement
	{
	}
}

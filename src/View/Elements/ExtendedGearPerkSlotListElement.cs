namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A perk of an extended gear in a list of its slots, shown as a slot is.
	/// </summary>
	public class ExtendedGearPerkSlotListElement : ExtendedGearPerkSlotElement
	{
	}
}

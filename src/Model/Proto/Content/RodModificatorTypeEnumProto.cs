namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// DPS is 0, so an unset modificatorType reads as DPS.
	/// </summary>
	public enum RodModificatorTypeEnumProto
	{
		DPS = 0,
		CRITICAL_STRIKE_CHANCE = 1,
		LINE_STRENGTH = 2,
		STRIKE_DAMAGE = 3,
	}
}

namespace Assets.Code.Model.Content.Events.ShortEvents
{
	public enum ShortEventIdGoalTarget
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		Resource,
		Booster,
		Fishery,
		FishRarity,
		Fish,
		Buff,
		Lure,
		ExtendedGear,
		ClanChest,
	}
}

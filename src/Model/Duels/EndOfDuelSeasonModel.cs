namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// How the player's duel season ended: the place reached, and the trophies and legendary trophies before and after
	/// the season's end.
	/// </summary>
	public class EndOfDuelSeasonModel
	{
		public EndOfDuelSeasonModel(int place, int baseTrophies, int finalTrophies, int baseLegendaryTrophies, int finalLegendaryTrophies)
		{
			Place = place;
			BaseTrophies = baseTrophies;
			FinalTrophies = finalTrophies;
			BaseLegendaryTrophies = baseLegendaryTrophies;
			FinalLegendaryTrophies = finalLegendaryTrophies;
		}

		public int Place { get; }

		public int BaseTrophies { get; }

		public int FinalTrophies { get; }

		public int BaseLegendaryTrophies { get; }

		public int FinalLegendaryTrophies { get; }
	}
}

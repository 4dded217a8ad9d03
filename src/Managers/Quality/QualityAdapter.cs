using Assets.Code.Enums;

namespace Assets.Code.Managers.Quality
{
	/// <summary>
	/// Decides which requested quality levels are kept. A request for the level held confirms it and adds to its
	/// stability; another level is taken and the stability starts again. A move against the previous one counts as
	/// flickering; once the level has flickered as often as the required stability, the lower of the two levels is
	/// kept and counted as stable.
	/// </summary>
	public class QualityAdapter
	{
		private readonly IAdaptable<QualityLevel> adaptable;
		private readonly int requiredStabilityLevel;

		public QualityAdapter(IAdaptable<QualityLevel> adaptable, int requiredStabilityLevel)
		{
			this.adaptable = adaptable;
			this.requiredStabilityLevel = requiredStabilityLevel;
		}

		public void SetLevel(QualityLevel level)
		{
			QualityLevel current = adaptable.Level;
			if (level == current)
			{
				adaptable.Stability++;
				return;
			}

			if (current == QualityLevel.NONE)
			{
				adaptable.Level = level;
				adaptable.Stability = 0;
				return;
			}

			bool down = level < current;
			if (down != adaptable.LastMoveWasDown)
			{
				adaptable.Flickering++;
			}
			adaptable.LastMoveWasDown = down;

			if (adaptable.Flickering >= requiredStabilityLevel)
			{
				adaptable.Level = down ? level : current;
				adaptable.Stability = requiredStabilityLevel;
				return;
			}

			adaptable.Level = level;
			adaptable.Stability = 0;
		}
	}
}

using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// One side of a duel: its profile, its points for each fish of the duel and the level of the lure
	/// it fishes each with. Score is the sum of the points.
	/// </summary>
	public class DuelPlayerModel : BaseUpdatableModel
	{
		private readonly Dictionary<string, int> points = new Dictionary<string, int>();
		private readonly Dictionary<string, int> lureLevels = new Dictionary<string, int>();

		public DuelPlayerModel(bool isPlayer, PlayerProfileModel profile, List<string> fishIds, List<DuelFishScore> scores)
			: this(isPlayer, profile, fishIds, scores, null, null)
		{
		}

		public DuelPlayerModel(bool isPlayer, PlayerProfileModel profile, List<string> fishIds, List<DuelFishScore> scores, List<BasePerkModel> perks, RodModel rod)
		{
			IsPlayer = isPlayer;
			Profile = profile;
			FishIds = fishIds;
			Perks = perks;
			Rod = rod;
			fishIds.ForEach(id => points[id] = 0);
			if (scores != null)
			{
				Update(scores);
			}
		}

		public bool IsPlayer { get; }
		public PlayerProfileModel Profile { get; }
		public List<string> FishIds { get; }
		public List<BasePerkModel> Perks { get; }
		public RodModel Rod { get; }
		public DuelPlayerModel Opponent { get; set; }

		public int Score => points.Values.Sum();

		public int GetPoints(string fishId)
		{
			int value;
			return points.TryGetValue(fishId, out value) ? value : 0;
		}

		public int GetLureLevel(string fishId)
		{
			int value;
			return lureLevels.TryGetValue(fishId, out value) ? value : 0;
		}

		public void SetLureLevels(List<string> fishIds, List<int> levels)
		{
			Lock();
			for (int i = 0; i < fishIds.Count && i < levels.Count; i++)
			{
				lureLevels[fishIds[i]] = levels[i];
				SignalUpdate();
			}
			Unlock();
		}

		/// <summary>
		/// A fish the scores leave out keeps its points.
		/// </summary>
		public void Update(List<DuelFishScore> scores)
		{
			Lock();
			foreach (var score in scores)
			{
				int old;
				if (!points.TryGetValue(score.fishId, out old) || old != score.points)
				{
					points[score.fishId] = score.points;
					SignalUpdate();
				}
			}
			Unlock();
		}
	}
}

/*
 * Pairs a fish looked up from content with whether it counts toward a championship. A bare fish id
 * counts as not in a championship, while a DuelSelectFishInfo carries its own flag.
 */
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	public class DuelFishModel
	{
		public DuelFishModel(ContentModel content, string fishId) : this(content, fishId, false)
		{
		}

		public DuelFishModel(ContentModel content, DuelSelectFishInfo id) : this(content, id.fishId, id.fishInChampionship)
		{
		}

		private DuelFishModel(ContentModel content, string fishId, bool isInChampionship)
		{
			Fish = content.GetFish(fishId);
			IsInChampionship = isInChampionship;
		}

		public FishContentModel Fish { get; private set; }
		public bool IsInChampionship { get; private set; }
    }
}

/*
 * Wraps a booster as a BOOSTER pack element and keeps the booster model itself, so
 * PackContentModel.FirstBoosterItem can read it back.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Booster;

namespace Assets.Code.Model.Content.Reward
{
	public class BoosterPackElementContentModel : PackElementContentModel
	{
		public BoosterPackElementContentModel(BoosterContentModel booster) : base(booster)
		{
			Booster = booster;
		}

		public override PackElementType Type => PackElementType.BOOSTER;
		public BoosterContentModel Booster { get; private set; }
	}
}

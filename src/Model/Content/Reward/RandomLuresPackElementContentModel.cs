/*
 * Stands for the guaranteed random lure cards of one rarity in a booster. It reuses the booster's
 * Id and has no translation id. Amount is read from the booster parameters on each access instead
 * of being stored.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Item.Lure;

namespace Assets.Code.Model.Content.Reward
{
	public class RandomLuresPackElementContentModel : PackElementContentModel
	{
		public RandomLuresPackElementContentModel(BoosterParamsContentModel boosterParams, RarityEnum rarity, AssetBundleEntryModel icon) 
			: base(boosterParams.Id, null, icon, icon, null)
		{
			this.boosterParams = boosterParams;
			this.rarity = rarity;
		}

		public override PackElementType Type => PackElementType.RANDOM_LURES;
		public int Amount => boosterParams.GetAtLeastLureCardsAmountByRarity(rarity);
		public RarityEnum Rarity => rarity;

		private BoosterParamsContentModel boosterParams;
		private RarityEnum rarity;
	}
}

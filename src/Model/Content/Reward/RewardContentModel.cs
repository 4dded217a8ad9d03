/*
 * Maps a reward to a content pack chosen by the player's progress. Packs are keyed by fishery id
 * or by league id, and CurrentPack picks the entry for the last unlocked fishery or league,
 * falling back to a default pack. Pack elements for rods and timed boosters are defined alongside.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content.Reward
{
	public class RewardContentModel : TranslatableItemContentModel
	{
		private readonly Dictionary<string, PackContentModel> fisheryPacks;
		private readonly Dictionary<string, PackContentModel> leaguePacks;
		private readonly LastUnlockedFisheryAndLeagueModel lastUnlockedFisheryAndLeagueModel;
		private readonly PackContentModel defaultPack;

		public RewardContentModel(RewardMsg rewardModel, IDictionary<string, PackContentModel> contentPacks, LastUnlockedFisheryAndLeagueModel lastUnlockedFisheryModel) : base(rewardModel.id, rewardModel.translationId)
		{
			if (rewardModel.rewardsForFishery != null) {
				// ToDictionary throws ArgumentException on a repeated id, and each pack id must
				// exist in contentPacks or KeyNotFoundException is thrown.
				fisheryPacks = rewardModel.rewardsForFishery.ToDictionary(paramMsg => paramMsg.id, paramMsg => contentPacks[paramMsg.packId]);
			}
			if (rewardModel.rewardsForLeague != null) {
				leaguePacks = rewardModel.rewardsForLeague.ToDictionary(paramMsg => paramMsg.id, paramMsg => contentPacks[paramMsg.packId]);
			}
			// An empty default pack id leaves defaultPack null, so CurrentPack can return null
			// when no keyed pack matches.
			defaultPack = rewardModel.defaultPack == "" ? null : contentPacks[rewardModel.defaultPack];
			lastUnlockedFisheryAndLeagueModel = lastUnlockedFisheryModel;
		}

		public IEnumerable<KeyValuePair<string, PackContentModel>> Packs
		{
			// A non-null but empty fishery map is returned here even when league packs exist,
			// while CurrentPack would use the league map.
			get { return fisheryPacks ?? leaguePacks; }
		}

		public PackContentModel CurrentPack
		{
			get
			{
				// Fishery lookup wins whenever any fishery pack exists; league packs are used only
				// when the fishery map is null or empty, and a null league map here throws.
				if (fisheryPacks != null && fisheryPacks.Count > 0)
				{
					// For example, with packs for fisheries a and b and last unlocked fishery c,
					// the default pack is returned.
					return fisheryPacks.ContainsKey(lastUnlockedFisheryAndLeagueModel.FisheryId) ? fisheryPacks[lastUnlockedFisheryAndLeagueModel.FisheryId] : defaultPack;
				}
				return leaguePacks.ContainsKey(lastUnlockedFisheryAndLeagueModel.LeagueId) ? leaguePacks[lastUnlockedFisheryAndLeagueModel.LeagueId] : defaultPack;
			}
		}

		/// <summary>
		/// Empty maps send CurrentPack to the league branch, which finds nothing and returns the
		/// null default pack.
		/// </summary>
		public RewardContentModel() : base("", "")
		{
			fisheryPacks = new Dictionary<string, PackContentModel>();
			leaguePacks = new Dictionary<string, PackContentModel>();
			lastUnlockedFisheryAndLeagueModel = new LastUnlockedFisheryAndLeagueModel();
		}
	}
	public class RodPackElementContentModel : PackElementContentModel
	{
		public RodPackElementContentModel(RodContentModel rodModel) : base(rodModel)
		{
			RodContentModel = rodModel;
		}

		public RodContentModel RodContentModel { get; private set; }

		public override PackElementType Type
		{
			get { return PackElementType.ROD; }
		}

		public override AssetBundleEntryModel PackIcon
		{
			// Shows the rod's large icon in packs in place of the base element's pack icon.
			get { return RodContentModel.LargeIcon;}
		}
	}

	public class TimedBoosterPackElementContentModel : PackElementContentModel
	{
		public TimedBoosterPackElementContentModel(TimedBoosterContentModel booster) : base(booster) { }

		public override PackElementType Type
		{
			get { return PackElementType.TIMED_BOOSTER; }
		}
	}
}

using System;
using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Ranking;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Loads the records of the biggest fish caught, and a fish's full ranking, from the server.
	/// </summary>
	public class FishRankingManager : AbstractGameManager
	{
		public void GetRecords(IEnumerable<string> fishIds, Action<FishRankingModel> onLoaded)
		{
			FishRecordsRequest request = new FishRecordsRequest();
			request.fishIds.AddRange(fishIds);
			Game.ConnectionManager.SendDataAndRegister<FishRecordsRequest, FishRecordsReply>(request, reply =>
			{
				onLoaded(new FishRankingModel(reply.records.ConvertAll(record =>
					new FishRankingEntryModel(record.playerName, new FishRecordModel(Content.GetFish(record.fishId), record.weight)))));
			});
		}

		/// <summary>
		/// The catches of the fish in the order of their weight, with the gear they were caught with, and the
		/// player's own catch.
		/// </summary>
		public void GetRanking(string fishId, Action<SingleFishRankingModel> onLoaded)
		{
			Game.ConnectionManager.SendDataAndRegister<FishRankingRequest, FishRankingReply>(new FishRankingRequest { fishId = fishId }, reply =>
			{
				onLoaded(new SingleFishRankingModel(reply.entries.ConvertAll(CreateEntry), CreateEntry(reply.player)));
			});
		}

		private FishRankingEntryModel CreateEntry(FishRecordInfo record)
		{
			RodModel rod = record.gear == null ? null : RodModel.CreateFromRodInfo(record.gear.rod, Content, false, 0);
			List<BasePerkModel> perks = record.gear == null ? new List<BasePerkModel>() : BasePerkModel.CreateFromSimpleExtendedGearInfo(record.gear, Content);
			return new FishRankingEntryModel(record.playerName, new FishRecordModel(Content.GetFish(record.fishId), record.weight), record.place, rod, perks);
		}
	}
}

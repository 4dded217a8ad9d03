using System;
using System.Collections.Generic;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Ranking;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Loads the records of the biggest fish caught from the server.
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
	}
}

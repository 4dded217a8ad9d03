/*
 * Groups the goals of one clan event interval under an id and a title. Each goal message is turned
 * into a goal model, in message order.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ClanEvents
{
	public class ClanEventIntervalContentModel
	{
		public string Id { get; }
		public List<ClanEventGoalContentModel> Goals { get; }
		public string Title { get; }

		public ClanEventIntervalContentModel(ClanEventIntervalMsg msg)
		{
			Id = msg.id;
			Goals = msg.goals.ConvertAll(g => new ClanEventGoalContentModel(g));
			Title = msg.title;
		}
	}
}

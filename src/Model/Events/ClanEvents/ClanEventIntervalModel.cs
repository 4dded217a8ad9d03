/*
 * Models one interval of a clan event. Its goals are built from content at construction, and
 * Update refreshes the interval's status and times and each goal's progress from a server message.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Events.ClanEvents;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Events.ClanEvents
{
  public class ClanEventIntervalModel : EventIntervalModel<Assets.Code.Model.Events.ClanEvents.ClanEventGoalModel>
  {
    public string Id
    {
      get { return contentModel.Id; }
    }

    public override List<Assets.Code.Model.Events.ClanEvents.ClanEventGoalModel> Goals
    {
      get { return goals; }
    }

    public override string Title
    {
      get { return Lockit.GetLockit(contentModel.Title); }
    }

    private readonly List<ClanEventGoalModel> goals;
    private readonly ClanEventIntervalContentModel contentModel;

    public ClanEventIntervalModel(ContentModel content, ClanEventIntervalContentModel contentModel)
    {
      this.contentModel = contentModel;
      goals = contentModel.Goals.Select(g => new Assets.Code.Model.Events.ClanEvents.ClanEventGoalModel(content, g)).ToList();
    }

    public void Update(ClanEventIntervalInfo proto, Dictionary<int, PlayerProfileModel> players)
    {
      // The checks run in order: completed gives Finished, else active gives Active, else a
      // specified start time gives InFuture, otherwise Failed.
      Status = proto.completed
        ? EventIntervalStatus.Finished
        : proto.active
          ? EventIntervalStatus.Active
          : proto.timeToStartSpecified
            ? EventIntervalStatus.InFuture
            : EventIntervalStatus.Failed;

      TimeToEnd = TimeModel.FromSecondsFromNow(proto.timeToEnd);
      TimeToStart = TimeModel.FromSecondsFromNow(proto.timeToStart);

      // Goals are matched to progress entries by id, and each match calls the goal's Update with
      // the shared player dictionary; null is passed as the creation argument.
      Helper.UpdateModelsWithProtos(goals, proto.goalsProgresses, (model, p) => model.Id == p.id, null, (model, p) => model.Update(p, players));
    }
  }
}

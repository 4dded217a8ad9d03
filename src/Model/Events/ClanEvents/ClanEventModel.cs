/*
 * Tracks a clan event for the player's clan. Server event info becomes the status, score, member
 * ranking, interval progress and a ranking of clans sorted by place. The constructor stores the
 * player's clan and subscribes to status changes. Each full Update builds a player dictionary from
 * the message and shares it with the intervals and the rankings. The player's clan is found in the
 * clan ranking by id. A contribution message only sets PointsChanged, which stays set until
 * ClearProgressChange resets it.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Events.ClanEvents;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Events.ClanEvents
{
  public class ClanEventModel : EventModel<Assets.Code.Model.Events.ClanEvents.ClanEventIntervalModel, Assets.Code.Model.Events.ClanEvents.ClanEventGoalModel>
  {
    public override string TitleId
    {
      get { return contentModel.TitleId; }
    }

    public override string DescriptionId
    {
      get { return contentModel.DescriptionId; }
    }

    public override AssetBundleEntryModel Icon
    {
      get { return contentModel.Icon; }
    }

    public override AssetBundleEntryModel Thumbnail
    {
      get { return contentModel.Thumbnail; }
    }

    public override int ShowPriority
    {
      get { return contentModel.ShowPriority; }
    }

    public override int Difficulty
    {
      get { return contentModel.Difficulty; }
    }

    public override int DayNumber
    {
      // Clan events always report day one.
      get { return 1; }
    }

    public override List<Assets.Code.Model.Events.ClanEvents.ClanEventIntervalModel> Intervals
    {
      get { return intervals; }
    }

    public override bool PointsChanged
    {
      get { return pointsChanged; }
    }

    public int Score { get; private set; }

    public ClanEventPlayerProgressModel MyProgress { get; private set; }

    public List<ClanEventPlayerProgressModel> MemberProgress { get; private set; }

    public ClanModel MyClan { get; private set; }

    private readonly List<ClanEventRankingEntryModel> clanRanking = new List<ClanEventRankingEntryModel>(5);

    public ICollection<ClanEventRankingEntryModel> ClanRanking
    {
      get { return clanRanking; }
    }

    public ClanEventRankingEntryModel MyClanInRanking { get; private set; }

    public IEnumerable<ClanEventLeagueInEventContentModel> Leagues
    {
      get { return contentModel.Leagues; }
    }

    public IEnumerable<ClanEventRewardForPlaceInLeagueContentModel> RewardsForCurrentLeague
    {
      get { return contentModel.GetRewardsForLeague(rewardsLeagueId); }
    }

    public ClanEventLeagueInEventContentModel RewardLeague
    {
      // First throws when no league in content matches rewardsLeagueId.
      get { return Leagues.First(l => l.Id == rewardsLeagueId); }
    }

    private readonly ContentModel content;
    private readonly ClanEventContentModel contentModel;
    private List<ClanEventIntervalModel> intervals;
    private string assignedLeagueId;
    private string rewardsLeagueId;
    private bool pointsChanged;

    public ClanEventModel(ContentModel content, ClanEventContentModel contentModel, ClanEventInfo proto, ClanModel myClan)
    {
      this.content = content;
      this.contentModel = contentModel;
      Id = new EventIdContentModel(proto.eventId, proto.eventId);
      MemberProgress = new List<ClanEventPlayerProgressModel>(20);
      Status = new EventStatusModel();
      // This runs before any message Update, so clanRanking is still empty and only MyClan is
      // stored here.
      Update(myClan);
      Status.update += NotifyChanged;
    }

    public void Update(ClanEventInfo proto, PlayerProfileModel me, ClanModel myClanModel)
    {
      Lock();
      // Player ids must be unique in playerInfos or ToDictionary throws; the dictionary feeds the
      // member, interval and goal rankings.
      var players = proto.playerInfos.Select(p => new PlayerProfileModel(p, content)).ToDictionary(p => p.PlayerId, p => p);
      Status.Update(ProtoEnumUtils.Convert(proto.status), proto.timeToStart, proto.timeToEnd);
      Score = (int)proto.score;
      assignedLeagueId = proto.assignedLeague;
      rewardsLeagueId = proto.rewardsLeague;

      // Intervals are built only once, from the league assigned on the first Update; later league
      // changes do not rebuild them.
      if (intervals == null)
      {
        intervals = contentModel.GetIntervalsForLeague(assignedLeagueId).Select(l => new Assets.Code.Model.Events.ClanEvents.ClanEventIntervalModel(content, l)).ToList();
      }
      // Members are ranked by their value truncated to int; their goal is null, so their scores
      // always show as whole numbers.
      Helper.CreateSortedRanking(proto.membersRanking, MemberProgress, r => (int)r.value, (r, place) => new ClanEventPlayerProgressModel(r, place, null, players));
      MyProgress = MemberProgress.FirstOrDefault(m => m.Player.Id == me.Id) ?? new ClanEventPlayerProgressModel(me);
      MyProgress.SetupIsMe();

      Helper.UpdateModelsWithProtos(intervals, proto.intervalProgresses, (model, p) => model.Id == p.id, null, (model, p) => model.Update(p, players));
      Helper.UpdateModelsWithProtos(clanRanking, proto.bucketRanking, (model, p) => model.Clan.Id == p.info.id, r => new ClanEventRankingEntryModel(content, r, me), (model, p) => model.Update(p));
      // Sorting by place must come before each entry is linked to the one above it.
      clanRanking.Sort((c1, c2) => c1.Place.CompareTo(c2.Place));

      SetupPreviousClanRankingEntry();

      // Marking the player's clan runs last, so it sees the sorted, updated ranking and swaps in
      // the given ClanModel.
      Update(myClanModel);

      SignalUpdate();
      Unlock();
    }

    public void Update(ClanEventContributionInfo proto)
    {
      // Stays true until ClearProgressChange.
      pointsChanged = true;
    }

    public void Update(ClanModel myClan)
    {
      MyClan = myClan;

      // All flags are cleared first, so a null clan leaves no clan marked.
      ClanRanking.ForEach(c => c.SetupIsMyClan(false));

      if (myClan == null)
      {
        return;
      }

      MyClanInRanking = ClanRanking.FirstOrDefault(r => r.Clan.Id == MyClan.Id);
      MyClanInRanking?.SetupIsMyClan(true);
      MyClanInRanking?.Update(myClan);
    }

    public void ClearProgressChange()
    {
      pointsChanged = false;
    }

    private void SetupPreviousClanRankingEntry()
    {
      ClanEventRankingEntryModel previous = null;
      foreach (var entry in ClanRanking)
      {
        // The first entry, which has the best place after sorting, gets null as its previous
        // entry.
        entry.SetupPreviousEntry(previous);
        previous = entry;
      }
    }
  }
}

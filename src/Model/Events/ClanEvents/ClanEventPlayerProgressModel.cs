/*
 * Holds clan event ranking entries. A player entry keeps a score and place within a clan or goal
 * ranking; a clan entry keeps a score, place and prestige reward within the clan ranking. Player
 * entries come from two kinds of ranking message or stand in for the current player, and their
 * scores show as kilograms only when a goal with weight units is attached. ClanEventModel marks
 * the player's clan among the clan entries and links each entry to the one above.
 */
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using System.Collections.Generic;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Clans;

namespace Assets.Code.Model.Events.ClanEvents
{
  public class ClanEventPlayerProgressModel : BaseUpdatableModel
  {
    public PlayerProfileModel Player { get; }

    public float Score { get; }

    public int Place { get; }

    public bool CanParticipate { get; }

    public bool IsMe { get; private set; }

    public string ScoreText
    {
      get { return FormatScore(Score); }
    }

    private readonly ClanEventGoalModel goalModel;

    public ClanEventPlayerProgressModel(ClanEventPlayerRankingEntry proto, ClanEventGoalModel goal, Dictionary<int, PlayerProfileModel> players)
    {
      // The player must be in the dictionary or the indexer throws; a negative place marks a
      // player who cannot participate.
      Player = players[proto.playerId];
      Score = (float)proto.score;
      Place = proto.place;
      CanParticipate = proto.place >= 0;
      goalModel = goal;
    }

    public ClanEventPlayerProgressModel(ClanEventPlayerEntryInfo info, int place, ClanEventGoalModel goal, Dictionary<int, PlayerProfileModel> players)
    {
      Player = players[info.playerId];
      // The value is truncated, so 7.9 is stored as 7.
      Score = (int)info.value;
      Place = place;
      CanParticipate = info.canParticipate;
      goalModel = goal;
    }

    public ClanEventPlayerProgressModel(PlayerProfileModel player)
    {
      Player = player;
      Score = 0;
      Place = 1;
      CanParticipate = true;
    }

    public void SetupIsMe()
    {
      IsMe = true;
    }

    private string FormatScore(float score)
    {
      if (goalModel == null || !goalModel.UseWeightUnit)
      {
        return ((int)score).ToString();
      }

      return score.ToString("F2") + Lockit.GetLockit("kg");
    }
  }

  public class ClanEventRankingEntryModel
  {
    public ClanEventRankingEntryModel(ContentModel contentModel, ClanEventRankingEntry proto, PlayerProfileModel me)
    {
      content = contentModel;
      // The clan is created from the message and then refreshed again from the same info by
      // Update.
      Clan = new ClanModel(proto.info, content, me, null);
      Update(proto);
    }

    public void Update(ClanEventRankingEntry proto)
    {
      Clan.Update(proto.info, content);
      Score = (float)proto.score;
      Place = proto.place;
      PrestigePointsRewardForPlace = proto.prestigePointsDelta;
    }

    public void Update(ClanModel clanModel)
    {
      // Replaces the clan reference with the caller's model, so later message updates refresh that
      // shared model.
      Clan = clanModel;
    }

    public ClanModel Clan { get; private set; }

    public float Score { get; private set; }

    public int Place { get; private set; }

    public bool IsMyClan { get; private set; }

    public ClanEventRankingEntryModel PreviousEntry { get; private set; }

    public int PrestigePointsRewardForPlace { get; private set; }

    private readonly ClanLeagueContentModel league;
    private readonly ContentModel content;

    public void SetupIsMyClan(bool isMyClan)
    {
      IsMyClan = isMyClan;
    }

    public void SetupPreviousEntry(ClanEventRankingEntryModel previous)
    {
      PreviousEntry = previous;
    }
  }
}

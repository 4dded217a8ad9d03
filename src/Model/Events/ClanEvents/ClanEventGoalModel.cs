/*
 * Holds one clan event goal: its content entry, the clan's and the player's scores and
 * contribution counts, and the clan ranking for that goal. Update copies a server progress message
 * into these values. Descriptions are built lazily from translated text, and its {…} placeholders
 * are filled from the goal's parameters. Scores are shown as whole numbers, or for weight goals as
 * kilograms with two decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Events.ClanEvents;
using Assets.Code.Model.Events;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Events.ClanEvents
{
  public class ClanEventGoalModel : EventGoalModel
  {
    public override EventShortcutContentModel Shortcut
    {
      get { return contentModel.Shortcut; }
    }

    public override float PointsForContribution
    {
      get { return contentModel.PointsForContribution; }
    }

    public override bool PointsForContributionSpecified
    {
      get { return contentModel.PointsForContributionSpecified; }
    }

    public override string Description
    {
      // Built once on first read and then cached; an empty string is not null, so it is cached too
      // and never regenerated.
      get { return description ?? (description = GenerateDescription(contentModel.DescriptionId)); }
    }

    public override bool IsFinished
    {
      // A goal without a clan limit is never finished; with a limit of 10, reaching 10 or more
      // contributions finishes it.
      get { return HasClanContributionLimit && ClanContributions >= ClanContributionLimit; }
    }

    public string Id
    {
      get { return contentModel.Id; }
    }

    private float ClanScore { get; set; }

    public int ClanContributions { get; private set; }

    public bool HasClanContributionLimit { get; private set; }

    public int ClanContributionLimit { get; private set; }

    private float PlayerScore { get; set; }

    public int PlayerContributions { get; private set; }

    public bool HasPlayerContributionLimit { get; private set; }

    public int PlayerContributionLimit { get; private set; }

    public string AdditionalDescription
    {
      get { return additionalDescription ?? (additionalDescription = GenerateDescription(contentModel.AdditionalDescriptionId)); }
    }

    public bool UseWeightUnit
    {
      get { return contentModel.UseWeightUnit; }
    }

    public string PlayerScoreText
    {
      get { return FormatScore(PlayerScore); }
    }

    public string ClanScoreText
    {
      get { return FormatScore(ClanScore); }
    }

    public List<ClanEventPlayerProgressModel> Ranking { get; private set; }

    private static readonly System.Text.RegularExpressions.Regex ParameterRegex = new System.Text.RegularExpressions.Regex("\\{(.*?)\\}");

    private readonly ContentModel content;
    private readonly Assets.Code.Model.Content.Events.ClanEvents.ClanEventGoalContentModel contentModel;
    private string description;
    private string additionalDescription;

    public ClanEventGoalModel(ContentModel content, Assets.Code.Model.Content.Events.ClanEvents.ClanEventGoalContentModel contentModel)
    {
      this.content = content;
      this.contentModel = contentModel;
      Ranking = new List<ClanEventPlayerProgressModel>();
    }

    public void Update(ClanEventGoalProgressInfo proto, Dictionary<int, PlayerProfileModel> players)
    {
      Lock();
      UpdatePoints(proto);
      UpdateContributions(proto);
      // Ranking is replaced on each update, and every player id in the message must be present in
      // players.
      Ranking = proto.clanRanking.Select(r => new ClanEventPlayerProgressModel(r, this, players)).ToList();
      SignalUpdate();
      Unlock();
    }

    private void UpdatePoints(ClanEventGoalProgressInfo proto)
    {
      ClanScore = (float)proto.score;
      PlayerScore = (float)proto.myScore;
    }

    private void UpdateContributions(ClanEventGoalProgressInfo proto)
    {
      ClanContributions = proto.clanContribution;
      PlayerContributions = proto.myContribution;

      // Without memberLimit the old PlayerContributionLimit stays but HasPlayerContributionLimit
      // turns false, so readers must check the flag first.
      if (proto.memberLimitSpecified)
      {
        HasPlayerContributionLimit = true;
        PlayerContributionLimit = proto.memberLimit;
        PlayerContributions = proto.myContribution;
      }
      else
      {
        HasPlayerContributionLimit = false;
      }

      if (proto.limitSpecified)
      {
        HasClanContributionLimit = true;
        ClanContributionLimit = proto.limit;
        ClanContributions = proto.clanContribution;
      }
      else
      {
        HasClanContributionLimit = false;
      }
    }

    private string GenerateDescription(string lockitId)
    {
      // A missing id gives an empty description without a translation lookup.
      if (string.IsNullOrEmpty(lockitId))
      {
        return "";
      }

      var translation = Lockit.GetLockit(lockitId);

      // After each replacement the search restarts from the start of the updated text, so
      // placeholders are filled left to right until none remain.
      for (var match = ParameterRegex.Match(translation); match.Success; match = ParameterRegex.Match(translation))
      {
        // Example: the match {fish#p1} gives the parameter fish#p1, and the # at index 4 splits it
        // into formatType fish and parameter p1; {p1} has no #, so formatType stays empty.
        var parameter = match.Value.Substring(1, match.Value.Length - 2);
        var format = parameter.IndexOf('#');
        var formatType = "";

        if (format >= 0)
        {
          formatType = parameter.Substring(0, format);
          parameter = parameter.Substring(format + 1, parameter.Length - format - 1);
        }

        var replacement = GetParameterTranslation(parameter, formatType);
        // The text after the match is appended only when something follows the closing brace.
        translation = translation.Substring(0, match.Index)
                          + replacement
                          + (translation.Length > match.Index + match.Length
                            ? translation.Substring(match.Index + match.Length)
                            : "");
      }

      return translation;
    }

    private string GetParameterTranslation(string parameterName, string format)
    {
      var parameter = contentModel.GetParameter(parameterName);
      if (parameter == null)
      {
        // An unknown name is written into the text instead of throwing, so a bad placeholder stays
        // visible.
        return "[wrong parameter " + parameterName + "]";
      }

      // The format prefix chooses which content table resolves the parameter value. rarity
      // translates the value itself, and an empty or unknown format inserts the raw value.
      switch (format)
      {
        case "fish":
          return Lockit.GetLockit(content.GetFish(parameter).TranslationId);
        case "lure":
          return Lockit.GetLockit(content.GetLure(parameter).TranslationId);
        case "fishery":
          return content.GetFishery(parameter).Name;
        case "stars":
          return content.GetFishSizeCategory(parameter).StarsCount.ToString();
        case "fishSize":
          return Lockit.GetLockit(content.GetFishSizeCategory(parameter).TranslationId);
        case "gear":
          return Lockit.GetLockit(content.GetExtendedGear(parameter).TranslationId);
        case "rarity":
          return Lockit.GetLockit(parameter);
        default:
          return parameter;
      }
    }

    private string FormatScore(float score)
    {
      if (!UseWeightUnit)
      {
        // The cast truncates, so 12.7 shows as 12; with weight units the same score shows as 12.70
        // followed by the kg translation.
        return ((int)score).ToString();
      }

      return score.ToString("F2") + Lockit.GetLockit("kg");
    }
  }
}

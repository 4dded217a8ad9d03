/*
 * Wraps one clan event goal. It converts the proto goal type and turns the id/value parameter list
 * into a dictionary. From these it derives a navigation shortcut and three optional integer
 * settings. Each optional setting is stored as a presence flag plus a value that is 0 when absent.
 * GetParameter exposes any raw parameter by key.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Events.ClanEvents
{
	public class ClanEventGoalContentModel
	{
		private readonly bool pointsForContributionSpecified;
		private readonly int pointsForContribution;
		private readonly bool hasClanContributionLimit;
		private readonly int clanContributionLimit;
		private readonly bool hasPlayerContributionLimit;
		private readonly int playerContributionLimit;

		private readonly Dictionary<string, string> parameters;
		private readonly ClanEventGoalType type;

		public string Id { get; }

		public EventShortcutContentModel Shortcut { get; }

		public string DescriptionId { get; }

		public string AdditionalDescriptionId { get; }

		public bool UseWeightUnit { get; }

		/// <summary>
		/// Exposes the stored int as a float.
		/// </summary>
		public float PointsForContribution => pointsForContribution;

		public bool PointsForContributionSpecified => pointsForContributionSpecified;

		public bool HasClanContributionLimit => hasClanContributionLimit;

		public int ClanContributionLimit => clanContributionLimit;

		public bool HasPlayerContributionLimit => hasPlayerContributionLimit;

		public int PlayerContributionLimit => playerContributionLimit;

		public ClanEventGoalContentModel(ClanEventGoalMsg msg)
		{
			// type must be set first, because RecogniseShortcut switches on it.
			type = ProtoEnumUtils.Convert(msg.goalType);

			Id = msg.id;
			// Must come before RecogniseShortcut and GetOptionalInt, since both read parameters.
			// Repeated parameter ids make ToDictionary throw ArgumentException.
			parameters = msg.@params.ToDictionary(p => p.id, p => p.value);
			Shortcut = RecogniseShortcut();
			DescriptionId = msg.description;
			AdditionalDescriptionId = msg.additionalDescription;

			// For example, a parameter score_per_contribution of "5" gives flag true and value 5;
			// if the parameter is absent, the result is false and 0.
			GetOptionalInt("score_per_contribution", out pointsForContributionSpecified, out pointsForContribution);
			GetOptionalInt("limit", out hasClanContributionLimit, out clanContributionLimit);
			GetOptionalInt("member_limit", out hasPlayerContributionLimit, out playerContributionLimit);

			// Only the summed fish catch goal is shown in weight units.
			UseWeightUnit = type == ClanEventGoalType.CATCH_FISH_SUMMARY;
		}

		private void GetOptionalInt(string parameterName, out bool valueExist, out int value)
		{
			if (parameters.ContainsKey(parameterName))
			{
				valueExist = true;
				// int.Parse throws FormatException on a non-integer string and OverflowException
				// for values outside the int range.
				value = int.Parse(parameters[parameterName]);
			}
			else
			{
				valueExist = false;
				value = 0;
			}
		}

		/// <summary>
		/// Returns whatever GetOrDefault yields for a missing key.
		/// </summary>
		public string GetParameter(string key) => parameters.GetOrDefault(key);

		/// <summary>
		/// Groups goal types by the screen they lead to. Any type not listed falls to the default
		/// case: a shortcut of type None with all targets null.
		/// </summary>
		private EventShortcutContentModel RecogniseShortcut()
		{
			switch (type)
			{
				case ClanEventGoalType.PLAY_DUEL:
				case ClanEventGoalType.DUEL_WIN_STREAK:
					return EventShortcutContentModel.ToDuel();

				case ClanEventGoalType.CATCH_FISH:
				case ClanEventGoalType.CATCH_FISH_SUMMARY:
				case ClanEventGoalType.UPGRADE_LURE:
				case ClanEventGoalType.BEST_CATCH_FISH:
					// The fish, lure and fishery ids come from optional parameters, so any of them
					// may be absent for a given goal.
					return EventShortcutContentModel.ToCardAlbum(GetFishId(), GetLureId(), GetFisheryId());

				case ClanEventGoalType.GET_LURE:
				case ClanEventGoalType.GET_RESOURCES:
				case ClanEventGoalType.GET_BUFF:
				case ClanEventGoalType.OPEN_BOOSTER:
					return EventShortcutContentModel.ToShop();

				case ClanEventGoalType.DONATE_LURE:
				case ClanEventGoalType.OPEN_CHEST:
				case ClanEventGoalType.ADD_CHEST_HOOK:
					return EventShortcutContentModel.ToClanWindow();

				case ClanEventGoalType.GET_PERK:
				case ClanEventGoalType.GET_ROD:
				case ClanEventGoalType.EVOLVE_ROD:
				case ClanEventGoalType.REDRAW_ROD:
					// Reuses the fish and fishery ids and adds the gear_id parameter for the gear
					// window.
					return EventShortcutContentModel.ToGearWindow(GetFishId(), GetExtendedGearId(), GetFisheryId());

				case ClanEventGoalType.FINISH_CHALLENGE:
					return EventShortcutContentModel.ToChallengeWindow();

				case ClanEventGoalType.FINISH_CHAMPIONSHIPS:
					return EventShortcutContentModel.ToChampionshipsWindow();

				default:
					return new EventShortcutContentModel(EventShortcutType.None, null, null, null, null);
			}
		}

		private string GetFishId()
		{
			return parameters.GetOrDefault("fish_id");
		}

		private string GetLureId()
		{
			return parameters.GetOrDefault("lure_id");
		}

		private string GetExtendedGearId()
		{
			return parameters.GetOrDefault("gear_id");
		}

		private string GetFisheryId()
		{
			return parameters.GetOrDefault("fishery");
		}
	}
}

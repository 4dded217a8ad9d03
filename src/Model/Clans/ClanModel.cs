using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// A clan as the server describes it. Members come only with the clan's details; a list entry
	/// (search, ranking) keeps the members it had. The player's own clan also holds the
	/// applications, the board and the chest state (MyClanReply).
	/// </summary>
	public class ClanModel : BaseUpdatableModel
	{
		public int Id { get; private set; }

		/// <summary>
		/// Null for a clan that does not exist (any more).
		/// </summary>
		public string Name { get; private set; }
		public string Description { get; private set; }
		public ClanAvatarContentModel Avatar { get; private set; }
		public CountryContentModel Country { get; private set; }
		public TypeOfClan Type { get; private set; }
		public int RequiredTrophies { get; private set; }
		public ClanLeagueContentModel League { get; private set; }
		public int MembersCount { get; private set; }
		public List<ClanMemberModel> Members { get; private set; }

		/// <summary>
		/// The player as a member of this clan; null when the player is not in it.
		/// </summary>
		public ClanMemberModel Me { get; private set; }

		public List<ClanApplicationModel> Applications { get; private set; }
		public List<ClanBoardMessageModel> Board { get; private set; }

		/// <summary>
		/// The clan's wall, oldest first: chat lines and card requests.
		/// </summary>
		public List<ClanWallMessage> Wall { get; private set; }
		public int ChestPoints { get; private set; }
		public int ChestPointsRequired { get; private set; }
		public bool ChestOpened { get; private set; }

		public bool CanOpenChest
		{
			get { return Me != null && !ChestOpened && ChestPoints >= ChestPointsRequired; }
		}

		private readonly PlayerProfileModel me;

		public ClanModel(ClanInfo info, ContentModel content, PlayerProfileModel me, MyClanReply details)
		{
			this.me = me;
			Members = new List<ClanMemberModel>();
			Applications = new List<ClanApplicationModel>();
			Board = new List<ClanBoardMessageModel>();
			Wall = new List<ClanWallMessage>();
			Lock();
			Update(info, content);
			if (details != null)
			{
				Update(details, content);
			}
			Unlock();
		}

		public void Update(ClanInfo info, ContentModel content)
		{
			Id = info.id;
			Name = info.name;
			if (Name != null)
			{
				Description = info.description;
				Avatar = content.GetClanAvatar(info.avatarId);
				Country = content.GetCountry(info.countryId);
				Type = info.type;
				RequiredTrophies = info.requiredTrophies;
				League = content.GetLeagueForPrestigePoints(info.prestigePoints);
				MembersCount = info.membersCount;
				ChestPoints = info.chestPoints;
				ChestPointsRequired = info.chestPointsRequired;
			}
			if (info.members.Count > 0)
			{
				Members = info.members.Select(m => new ClanMemberModel(m, content)).ToList();
				Me = me == null ? null : Members.FirstOrDefault(m => m.Profile.Id == me.Id);
			}
			SignalUpdate();
		}

		/// <summary>
		/// The player's own clan: its info, and the applications, board, wall and chest state.
		/// </summary>
		public void Update(MyClanReply details, ContentModel content)
		{
			Lock();
			Update(details.clan, content);
			Applications = details.applications.Select(a => new ClanApplicationModel(a, content)).ToList();
			Board = details.board.Select(m =>
			{
				var message = new ClanBoardMessageModel(content);
				message.Update(m);
				return message;
			}).ToList();
			Wall = details.wall.Select(m => ClanWallMessage.Create(m, content, me)).ToList();
			ChestOpened = details.chestOpened;
			SignalUpdate();
			Unlock();
		}

		/// <summary>
		/// The player has applied to this clan: its listeners are told.
		/// </summary>
		public void NotifyApplicationsSend()
		{
			SignalUpdate();
		}
	}
}

using System;
using System.Collections.Generic;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Quest;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's data from the server. OnLoginReply builds the player model from the login reply, against the
	/// content; listeners of initialized hear when the login reply has been applied, and listeners of initData get
	/// the player's profile data that the game asks for then.
	/// </summary>
	public class PlayerManager : AbstractGameManager
	{
		public event Action initialized;

		public event Action<MyProfileReply> initData;

		/// <summary>
		/// The id of the duel league the player is in, whenever it changes.
		/// </summary>
		public event Action<string> leagueChangedEvent;

		public PlayerModel Player { get; private set; }

		public int PlayerId { get; private set; }

		/// <summary>
		/// The inbox messages the player has not read yet.
		/// </summary>
		public SimpleAmountNotification UnreadInboxMessagesNotification { get; } = new SimpleAmountNotification(0);

		/// <summary>
		/// The clan invites the player has not seen yet.
		/// </summary>
		public SimpleAmountNotification NewClanInvitesNotification { get; } = new SimpleAmountNotification(0);

		/// <summary>
		/// The number the player is known by, as support asks for it: the player's id.
		/// </summary>
		public int PlayerNumber
		{
			get { return PlayerId; }
		}

		/// <summary>
		/// Whether the server still lets the player choose a new name.
		/// </summary>
		public bool IsNameChangePossible
		{
			get { return Player.Profile.NameChangePossible; }
		}

		/// <summary>
		/// Whether the player's account is joined with the sign-in service.
		/// </summary>
		public bool IsConnectedWithFacebook
		{
			get { return Game.FacebookManager.UserId != null; }
		}

		/// <summary>
		/// Needs the content: the player's items are the content's items.
		/// </summary>
		public void OnLoginReply(LoginReply reply)
		{
			PlayerId = reply.playerId;
			string leagueId = null;
			if (Player != null)
			{
				leagueId = Player.Profile.LeagueId;
				Player.Dispose();
			}
			Player = new PlayerModel(Content);
			Player.Update(reply);
			if (Player.Profile.LeagueId != leagueId && leagueChangedEvent != null)
			{
				leagueChangedEvent(Player.Profile.LeagueId);
			}
		}

		public void ApplyLoginReply()
		{
			if (initialized != null)
			{
				initialized();
			}

			Game.ConnectionManager.SendDataAndRegister<MyProfileRequest, MyProfileReply>(new MyProfileRequest(), OnMyProfileReply);
		}

		/// <summary>
		/// Shows another player's profile, as the server gives it: the profile only, no achievements, fisheries
		/// or settings. A player the server does not know shows nothing.
		/// </summary>
		public void OpenPlayerProfile(string playerId)
		{
			Game.ConnectionManager.SendDataAndRegister<PlayerProfileRequest, PlayerProfileReply>(new PlayerProfileRequest { playerId = int.Parse(playerId) }, OnPlayerProfileReply);
		}

		private void OnPlayerProfileReply(PlayerProfileReply reply)
		{
			if (reply.profile == null)
			{
				return;
			}
			PlayerModel player = new PlayerModel(Content);
			player.Update(new LoginReply { playerId = reply.profile.playerId, profile = reply.profile });
			Game.GameStateMachine.AddState<ProfileState>().Setup(new ProfileState.Model
			{
				PlayerModel = player,
				Achievements = new List<AchievementModel>(),
				FisheriesModel = new List<FisheryModel>()
			});
		}

		/// <summary>
		/// Gives the player a new name; onChanged runs once the profile has it. A name the server refuses
		/// changes nothing.
		/// </summary>
		public void SetPlayerName(string name, Action onChanged)
		{
			Game.ConnectionManager.SendDataAndRegister<SetPlayerNameRequest, SetPlayerNameReply>(new SetPlayerNameRequest { name = name }, reply =>
			{
				if (reply.profile != null)
				{
					Player.Profile.Update(reply.profile);
					onChanged();
				}
			});
		}

		private void OnMyProfileReply(MyProfileReply reply)
		{
			if (initData != null)
			{
				initData(reply);
			}
		}
	}
}

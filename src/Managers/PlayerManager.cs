using System;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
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

		private void OnMyProfileReply(MyProfileReply reply)
		{
			if (initData != null)
			{
				initData(reply);
			}
		}
	}
}

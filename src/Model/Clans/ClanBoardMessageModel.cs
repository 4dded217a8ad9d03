/*
 * Holds one clan board message. It is either filled from a server proto or created locally as a
 * draft while the player is writing. The draft constructor sets the writing flag and an id of -1.
 * Update(string) and Update(int) then change the text and id and signal listeners. Update(proto)
 * and Apply clear the writing flag.
 */
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	public class ClanBoardMessageModel : BaseUpdatableModel
	{
		public int Id { get; private set; }
		public PlayerProfileModel Author { get; private set; }
		public TimeModel MessageTime { get; private set; }
		public string Message { get; private set; }
		public RoleInClan AuthorRole { get; private set; }
		public bool IsDuringWritting { get; private set; }

		private ContentModel content;

		public ClanBoardMessageModel(ContentModel content)
		{
			this.content = content;
			IsDuringWritting = false;
		}

		public ClanBoardMessageModel(ContentModel content, PlayerProfileModel author, RoleInClan authorRole)
		{
			this.content = content;
			// -1 marks a draft that has no real id yet; Update(int) replaces it.
			Id = -1;
			Author = author;
			AuthorRole = authorRole;
			MessageTime = TimeModel.FromSecondsFromNowPast(0);
			Message = "";
			IsDuringWritting = true;
		}

		/// <summary>
		/// Unlike the other two Update overloads, this one does not call SignalUpdate.
		/// </summary>
		public void Update(ClanBoardMsg proto)
		{
			IsDuringWritting = false;
			Id = proto.id;
			Author = new PlayerProfileModel(proto.author, content);
			MessageTime = TimeModel.FromSecondsFromNowPast(proto.secondsSinceCreation);
			Message = proto.message;
			AuthorRole = proto.authorRole;
		}

		public void Update(int id)
		{
			Id = id;
			SignalUpdate();
		}

		public void Update(string message)
		{
			Message = message;
			SignalUpdate();
		}

		public void Apply()
		{
			IsDuringWritting = false;
		}
	}
}

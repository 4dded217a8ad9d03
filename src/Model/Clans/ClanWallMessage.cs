using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// A message on the clan's wall: a member's chat line, and who liked it. A card request is a
	/// ClanCardRequestWallMessage; Create makes the one the server's message is.
	/// </summary>
	public class ClanWallMessage : BaseUpdatableModel
	{
		public long Id { get; private set; }
		public PlayerProfileModel Author { get; private set; }
		public string Text { get; private set; }
		public int Likes { get; private set; }
		public bool LikedByMe { get; private set; }

		/// <summary>
		/// Whether the player wrote it.
		/// </summary>
		public bool IsMine { get; private set; }

		protected readonly ContentModel content;
		private readonly PlayerProfileModel me;

		protected ClanWallMessage(ContentModel content, PlayerProfileModel me)
		{
			this.content = content;
			this.me = me;
		}

		public static ClanWallMessage Create(ClanWallMsg msg, ContentModel content, PlayerProfileModel me)
		{
			ClanWallMessage message = string.IsNullOrEmpty(msg.lureId)
				? new ClanWallMessage(content, me)
				: new ClanCardRequestWallMessage(content, me);
			message.Update(msg);
			return message;
		}

		public virtual void Update(ClanWallMsg msg)
		{
			Lock();
			Id = msg.id;
			Author = new PlayerProfileModel(msg.author, content);
			Text = msg.text;
			Likes = msg.likedBy.Count;
			LikedByMe = me != null && msg.likedBy.Contains(me.Id);
			IsMine = me != null && msg.author.playerId == me.Id;
			SignalUpdate();
			Unlock();
		}
	}
}

using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// A member's request on the clan's wall for cards of a lure: how many were asked for and how many the
	/// members have given so far.
	/// </summary>
	public class ClanCardRequestWallMessage : ClanWallMessage
	{
		public LureContentModel Lure { get; private set; }
		public int Requested { get; private set; }
		public int Received { get; private set; }

		public bool IsFilled
		{
			get { return Received >= Requested; }
		}

		public ClanCardRequestWallMessage(ContentModel content, PlayerProfileModel me) : base(content, me)
		{
		}

		public override void Update(ClanWallMsg msg)
		{
			Lock();
			Lure = content.GetLure(msg.lureId);
			Requested = msg.requested;
			Received = msg.received;
			base.Update(msg);
			Unlock();
		}
	}
}

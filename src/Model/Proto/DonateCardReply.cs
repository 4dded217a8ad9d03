using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DonateCardReply
	{
		public enum Status
		{
			OK = 0,
			/// <summary>No such request in the player's clan, or it is the player's own.</summary>
			NO_REQUEST = 1,
			/// <summary>The request has all the cards it asked for.</summary>
			REQUEST_FILLED = 2,
			/// <summary>The player has no card of the lure to spare (the last one is kept).</summary>
			NO_CARD_TO_SPARE = 3,
		}

		[ProtoMember(1)] public Status status;
		/// <summary>The request as it is now.</summary>
		[ProtoMember(2)] public ClanWallMsg request;
		/// <summary>The card given, out of the player's backpack.</summary>
		[ProtoMember(3)] public PlayerUpdate player;
	}
}

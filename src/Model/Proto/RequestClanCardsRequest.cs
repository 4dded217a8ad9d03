using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// Asks the player's clan for cards of a lure, as many as the player's league allows for its rarity; answered
	/// with a MyClanReply, whose wall then carries the request.
	/// </summary>
	[ProtoContract]
	public class RequestClanCardsRequest
	{
		[ProtoMember(1)] public string lureId = "";
	}
}

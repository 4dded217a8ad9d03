using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanDuelResult
	{
		[ProtoMember(1)] public string fisheryId = "";
		/// <summary>
		/// player and opponent share one type; either may be null if absent.
		/// </summary>
		[ProtoMember(2)] public ClanDuelPlayerResult player;
		[ProtoMember(3)] public ClanDuelPlayerResult opponent;
	}
}

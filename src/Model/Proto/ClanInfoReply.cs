using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanInfoReply
	{
		/// <summary>Null when no clan has the id.</summary>
		[ProtoMember(1)] public ClanInfo clan;
	}
}

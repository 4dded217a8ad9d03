using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanApplicationInfo
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public PlayerProfile playerInfo;
		/// <summary>
		/// lifeTime is a plain int that reads zero when the field is absent.
		/// </summary>
		[ProtoMember(3)] public int lifeTime;
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BossDataMsg
	{
		/// <summary>
		/// bossId is the only field; a missing value reads as empty, not null.
		/// </summary>
		[ProtoMember(1)] public string bossId = "";
	}
}

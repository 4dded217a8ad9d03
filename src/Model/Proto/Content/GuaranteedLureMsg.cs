using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class GuaranteedLureMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Reads 0 when absent, and no Specified flag separates missing from zero.
		/// </summary>
		[ProtoMember(2)] public int amount;
	}
}

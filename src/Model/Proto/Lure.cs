using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Lure
	{
		/// <summary>
		/// isNew reads as false and level reads as 0 when absent.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public int amount;
		[ProtoMember(3)] public int level;
		[ProtoMember(4)] public bool isNew;
	}
}

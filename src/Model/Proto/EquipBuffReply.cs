using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class EquipBuffReply
	{
		[ProtoMember(1)] public bool success;
		/// <summary>
		/// equipment stays null when tag 2 is absent, and success then reads as false.
		/// </summary>
		[ProtoMember(2)] public Equipment equipment;
	}
}

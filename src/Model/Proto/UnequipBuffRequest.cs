using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class UnequipBuffRequest
	{
		/// <summary>
		/// buffId starts empty rather than null until set.
		/// </summary>
		[ProtoMember(1)] public string buffId = "";
	}
}

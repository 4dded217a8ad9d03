using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class EquipBuffRequest
	{
		/// <summary>
		/// buffId stays an empty string until tag 1 is decoded.
		/// </summary>
		[ProtoMember(1)] public string buffId = "";
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SetPlayerNameRequest
	{
		/// <summary>
		/// Initialised empty so the field is never null before it is set.
		/// </summary>
		[ProtoMember(1)] public string name = "";
	}
}

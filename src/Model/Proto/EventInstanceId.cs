using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class EventInstanceId
	{
		/// <summary>
		/// Both ids start as empty strings, never null, before decoding.
		/// </summary>
		[ProtoMember(1)] public string eventId = "";
		[ProtoMember(2)] public string instanceId = "";
	}
}

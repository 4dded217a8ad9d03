using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class StartMatchingRequest
	{
		/// <summary>
		/// fisheryId starts empty, so the field is never null.
		/// </summary>
		[ProtoMember(1)] public string fisheryId = "";
	}
}

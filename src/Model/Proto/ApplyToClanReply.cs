using Assets.Code.Enums;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ApplyToClanReply
	{
		/// <summary>
		/// result keeps its enum default when the payload omits it.
		/// </summary>
		[ProtoMember(1)] public ApplyToClanResult result;
	}
}

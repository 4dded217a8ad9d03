using Assets.Code.Model.Proto;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ReelTypeSpeedMsg
	{
		[ProtoMember(1)] public PlatformEnumProto platform;
		/// <summary>
		/// A float speed that reads 0 when absent.
		/// </summary>
		[ProtoMember(2)] public float speed;
	}
}

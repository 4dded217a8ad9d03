using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishAggression
	{
		/// <summary>
		/// time and force are floats, and both read as 0 when absent.
		/// </summary>
		[ProtoMember(1)] public float time;
		[ProtoMember(2)] public float force;
	}
}

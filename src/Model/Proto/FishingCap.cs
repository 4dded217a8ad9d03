using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishingCap
	{
		/// <summary>
		/// capped is its own field; nothing here derives it from caught and limit.
		/// </summary>
		[ProtoMember(1)] public int caught;
		[ProtoMember(2)] public int limit;
		[ProtoMember(3)] public bool capped;
		[ProtoMember(4)] public int timeToNext;
	}
}

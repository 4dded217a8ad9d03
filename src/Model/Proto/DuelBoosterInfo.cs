using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelBoosterInfo
	{
		/// <summary>
		/// All three counters read as 0 when their tags are absent.
		/// </summary>
		[ProtoMember(1)] public int stacked;
		[ProtoMember(2)] public int timeToNextOne;
		[ProtoMember(3)] public int earnedAnchors;
	}
}

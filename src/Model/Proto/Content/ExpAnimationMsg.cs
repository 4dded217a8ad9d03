using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExpAnimationMsg
	{
		[ProtoMember(1)] public int expNeeded;
		[ProtoMember(2)] public int starsCount;
		/// <summary>
		/// starMoveTime and timeBetweenStars are floats, while the two counts are ints.
		/// </summary>
		[ProtoMember(3)] public float starMoveTime;
		[ProtoMember(4)] public float timeBetweenStars;
	}
}

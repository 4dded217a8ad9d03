using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FisheryConditionMsg
	{
		/// <summary>
		/// When absent on the wire, these read as 0 and false respectively.
		/// </summary>
		[ProtoMember(1)] public int offsetFromCurrent;
		[ProtoMember(2)] public bool singleFishery;
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventBasketThresholdMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public int goal;
		/// <summary>
		/// A float position with no range enforced here.
		/// </summary>
		[ProtoMember(3)] public float positionOnBar;
	}
}

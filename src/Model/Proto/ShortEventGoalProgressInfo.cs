using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ShortEventGoalProgressInfo
	{
		[ProtoMember(1)] public string goalId = "";
		/// <summary>
		/// An absent contributions field decodes as zero, the int default.
		/// </summary>
		[ProtoMember(2)] public int contributions;
	}
}

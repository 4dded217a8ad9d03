using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodGroupLevelMsg
	{
		/// <summary>
		/// A single int wrapper that reads 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int value;
	}
}

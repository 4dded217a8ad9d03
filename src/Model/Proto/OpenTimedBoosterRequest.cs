using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class OpenTimedBoosterRequest
	{
		/// <summary>
		/// An absent index reads as 0, which cannot be told apart from an explicit index 0.
		/// </summary>
		[ProtoMember(1)] public int index;
	}
}

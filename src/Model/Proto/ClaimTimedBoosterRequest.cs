using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimTimedBoosterRequest
	{
		/// <summary>
		/// index is an int; 0 is both a valid value and the unset default.
		/// </summary>
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public bool instant;
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Because this is a sub-message, a missing minimum shows up as a null reference, not 0.
	/// </summary>
	[ProtoContract]
	public class MinimalLevelMsg
	{
		[ProtoMember(1)] public int level;
	}
}

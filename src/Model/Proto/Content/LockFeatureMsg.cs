using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LockFeatureMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Null when omitted, so reaching unlockLevel.level needs a null check.
		/// </summary>
		[ProtoMember(2)] public MinimalLevelMsg unlockLevel;
		[ProtoMember(3)] public string hint = "";
	}
}

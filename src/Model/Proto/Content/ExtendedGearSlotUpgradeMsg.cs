using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// A single-field wrapper: tag 1 must keep its number for existing payloads to read.
	/// </summary>
	[ProtoContract]
	public class ExtendedGearSlotUpgradeMsg
	{
		[ProtoMember(1)] public string upgradeId = "";
	}
}

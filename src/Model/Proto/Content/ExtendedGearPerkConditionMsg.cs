using Assets.Code.Enums;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearPerkConditionMsg
	{
		/// <summary>
		/// conditionType uses the type from the Enums namespace directly as the wire enum.
		/// </summary>
		[ProtoMember(1)] public ExtendedGearPerkConditionType conditionType;
		[ProtoMember(2)] public string value = "";
	}
}

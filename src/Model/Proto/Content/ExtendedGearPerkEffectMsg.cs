using Assets.Code.Enums;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearPerkEffectMsg
	{
		/// <summary>
		/// Absent on the wire reads as the enum's zero value.
		/// </summary>
		[ProtoMember(1)] public ExtendedGearPerkEffectType effectType;
		/// <summary>
		/// Null when absent from the payload; no instance is created by default.
		/// </summary>
		[ProtoMember(2)] public MinMaxMsg effectProperties;
	}
}

using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearPerkMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public AssetBundleEntryMsg iconAssetBundleEntry;
		/// <summary>
		/// Getter-only lists are filled in place during deserialization, so they are never null,
		/// only empty.
		/// </summary>
		[ProtoMember(4)] public List<ExtendedGearPerkConditionMsg> conditions { get; } = new List<ExtendedGearPerkConditionMsg>();
		[ProtoMember(5)] public List<ExtendedGearPerkEffectMsg> effects { get; } = new List<ExtendedGearPerkEffectMsg>();
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodLevelMsg
	{
		[ProtoMember(1)] public AssetBundleEntryMsg gearLargeIcon;
		[ProtoMember(2)] public AssetBundleEntryMsg gearSmallIcon;
		[ProtoMember(3)] public AssetBundleEntryMsg gearModel;
		[ProtoMember(4)] public AssetBundleEntryMsg gearLine;
		/// <summary>
		/// An integer that reads 0 when absent; the float stat fields below also default to 0.
		/// </summary>
		[ProtoMember(5)] public int rodsRequiredForEvolve;
		[ProtoMember(6)] public float dps;
		[ProtoMember(7)] public float criticalStrikeChance;
		[ProtoMember(8)] public float lineStrength;
		[ProtoMember(9)] public float strikeDamage;
		[ProtoMember(10)] public string propertyBasket = "";
	}
}

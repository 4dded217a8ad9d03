using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LeagueMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public AssetBundleEntryMsg smallIcon;
		[ProtoMember(4)] public AssetBundleEntryMsg largeIcon;
		/// <summary>
		/// Null when absent, like the other sub-message fields in this type.
		/// </summary>
		[ProtoMember(5)] public MinMaxMsg pointRange;
		private string _minimalFishery;
		/// <summary>
		/// Reads empty when unset. minimalFisherySpecified being false shows the field was omitted
		/// rather than sent empty.
		/// </summary>
		[ProtoMember(6)] public string minimalFishery { get { return _minimalFishery ?? ""; } set { _minimalFishery = value; } }
		public bool minimalFisherySpecified { get { return _minimalFishery != null; } set { if (!value) _minimalFishery = null; } }
		[ProtoMember(7)] public string winReward = "";
		[ProtoMember(8)] public ClanLureRequestsMsg clanLureRequests;
	}
}

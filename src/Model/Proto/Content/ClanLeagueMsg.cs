using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanLeagueMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// min and max are ints; nothing here stops min from exceeding max.
		/// </summary>
		[ProtoMember(2)] public int min;
		[ProtoMember(3)] public int max;
		[ProtoMember(4)] public string name = "";
		[ProtoMember(5)] public AssetBundleEntryMsg icon;
	}
}

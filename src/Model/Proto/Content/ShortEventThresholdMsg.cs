using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventThresholdMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// icon and arrow stay null when they are not sent. The string fields start as empty
		/// strings.
		/// </summary>
		[ProtoMember(2)] public AssetBundleEntryMsg icon;
		[ProtoMember(3)] public AssetBundleEntryMsg arrow;
		[ProtoMember(4)] public string titleId = "";
		[ProtoMember(5)] public string color = "";
		[ProtoMember(6)] public string reward = "";
	}
}

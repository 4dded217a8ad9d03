using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventTargetsGroupMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string detailId = "";
		/// <summary>
		/// The three AssetBundleEntryMsg fields have no initializer, so each stays null when its
		/// tag is absent. The string fields start empty instead.
		/// </summary>
		[ProtoMember(3)] public AssetBundleEntryMsg coverPhoto;
		[ProtoMember(4)] public AssetBundleEntryMsg icon;
		[ProtoMember(5)] public AssetBundleEntryMsg thumbnail;
		[ProtoMember(6)] public string descriptionId = "";
		[ProtoMember(7)] public string translationId = "";
		[ProtoMember(8)] public string translationParameter = "";
		[ProtoMember(9)] public int startTime;
		[ProtoMember(10)] public List<ShortEventTargetRefMsg> targets { get; } = new List<ShortEventTargetRefMsg>();
	}
}

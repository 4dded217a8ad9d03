using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class StoryQuestMsg
	{
		[ProtoMember(1)] public string questID = "";
		[ProtoMember(2)] public string characterID = "";
		/// <summary>
		/// Repeated fields decode in wire order, so the intro and outro lists keep the sender's
		/// sequence. thumbnailIcon stays null when absent.
		/// </summary>
		[ProtoMember(3)] public List<string> introTranslations { get; } = new List<string>();
		[ProtoMember(4)] public List<string> outroTranslations { get; } = new List<string>();
		[ProtoMember(5)] public string titleTranslationId = "";
		[ProtoMember(6)] public string questDescriptionId = "";
		[ProtoMember(7)] public AssetBundleEntryMsg thumbnailIcon;
		[ProtoMember(8)] public int order;
	}
}

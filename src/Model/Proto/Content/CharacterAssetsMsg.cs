using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class CharacterAssetsMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// model is null when the entry is not sent.
		/// </summary>
		[ProtoMember(2)] public AssetBundleEntryMsg model;
	}
}

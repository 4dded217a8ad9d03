using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanAvatarMsg
	{
		/// <summary>
		/// id is an int here, unlike the string ids of most content messages.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public AssetBundleEntryMsg icon;
	}
}

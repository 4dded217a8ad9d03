using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class InboxMessageMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string text = "";
		[ProtoMember(3)] public string title = "";
		[ProtoMember(4)] public AssetBundleEntryMsg tutor;
		[ProtoMember(5)] public int postTime;
		private string _link;
		/// <summary>
		/// Reads empty when unset; linkSpecified tells whether the payload carried a link at all.
		/// </summary>
		[ProtoMember(6)] public string link { get { return _link ?? ""; } set { _link = value; } }
		public bool linkSpecified { get { return _link != null; } set { if (!value) _link = null; } }
	}
}

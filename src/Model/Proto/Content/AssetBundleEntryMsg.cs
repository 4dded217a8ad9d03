using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class AssetBundleEntryMsg
	{
		[ProtoMember(1)] public string id = "";
		private string _bundleName;
		/// <summary>
		/// bundleName reads as empty when absent; bundleNameSpecified is what tells absent apart
		/// from sent-empty.
		/// </summary>
		[ProtoMember(2)] public string bundleName { get { return _bundleName ?? ""; } set { _bundleName = value; } }
		public bool bundleNameSpecified { get { return _bundleName != null; } set { if (!value) _bundleName = null; } }
		private string _reference;
		/// <summary>
		/// reference follows the same rule, with referenceSpecified tracking presence.
		/// </summary>
		[ProtoMember(3)] public string reference { get { return _reference ?? ""; } set { _reference = value; } }
		public bool referenceSpecified { get { return _reference != null; } set { if (!value) _reference = null; } }
	}
}

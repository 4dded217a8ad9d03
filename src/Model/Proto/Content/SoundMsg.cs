using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class SoundMsg
	{
		[ProtoMember(1)] public AssetBundleEntryMsg clip;
		/// <summary>
		/// volume and pitch read as 0 when absent, not 1, and clip stays null.
		/// </summary>
		[ProtoMember(2)] public float volume;
		[ProtoMember(3)] public float pitch;
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class QualityLevelMsg
	{
		[ProtoMember(1)] public QualityLevelEnumProto level;
		/// <summary>
		/// Integer fields default to 0 when absent, so an unset minimalGpuRam is 0.
		/// </summary>
		[ProtoMember(2)] public int minimalGpuRam;
		[ProtoMember(3)] public string assetBundleVariant = "";
		[ProtoMember(4)] public int targetFrameRate;
		[ProtoMember(5)] public string iosDevice = "";
	}
}

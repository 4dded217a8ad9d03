using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DeviceInfo
	{
		/// <summary>
		/// Every size and count is an int. An absent one reads as 0, which cannot be told apart
		/// from an explicit 0.
		/// </summary>
		[ProtoMember(1)] public string modelId = "";
		[ProtoMember(2)] public int graphicsMemorySize;
		[ProtoMember(3)] public int graphicsShaderLevel;
		[ProtoMember(4)] public int processorCount;
		[ProtoMember(5)] public int processorFrequency;
		[ProtoMember(6)] public int systemMemorySize;
		[ProtoMember(7)] public int screenWidth;
		[ProtoMember(8)] public int screenHeight;
	}
}

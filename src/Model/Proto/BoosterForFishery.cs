using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class BoosterForFishery
	{
		[ProtoMember(1)] public string fisheryId = "";
		/// <summary>
		/// amount reads as zero both when it is sent as zero and when it is absent.
		/// </summary>
		[ProtoMember(2)] public int amount;
	}
}

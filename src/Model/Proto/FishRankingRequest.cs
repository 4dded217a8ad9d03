using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRankingRequest
	{
		/// <summary>
		/// fishId stays an empty string until it is set.
		/// </summary>
		[ProtoMember(1)] public string fishId = "";
	}
}

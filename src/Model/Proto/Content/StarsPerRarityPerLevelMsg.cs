using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class StarsPerRarityPerLevelMsg
	{
		/// <summary>
		/// rank is a string key rather than an enum. stars and level read as 0 when absent.
		/// </summary>
		[ProtoMember(1)] public string rank = "";
		[ProtoMember(2)] public float stars;
		[ProtoMember(3)] public int level;
	}
}

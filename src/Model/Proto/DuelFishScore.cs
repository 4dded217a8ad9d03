using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelFishScore
	{
		[ProtoMember(1)] public string fishId = "";
		/// <summary>
		/// An absent points value reads as 0.
		/// </summary>
		[ProtoMember(2)] public int points;
	}
}

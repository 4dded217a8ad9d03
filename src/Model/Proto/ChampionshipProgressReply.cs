using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ChampionshipProgressReply
	{
		[ProtoMember(1)] public string rewardsId = "";
		[ProtoMember(2)] public int place;
		[ProtoMember(3)] public int score;
		/// <summary>
		/// place, score and secondsLeft all read 0 when the field is omitted.
		/// </summary>
		[ProtoMember(4)] public int secondsLeft;
	}
}

using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ChampionshipRewardMsg
	{
		/// <summary>
		/// minPlace and maxPlace are plain ints; nothing here keeps minPlace at or below maxPlace.
		/// </summary>
		[ProtoMember(1)] public int minPlace;
		[ProtoMember(2)] public int maxPlace;
		[ProtoMember(3)] public string rewardId = "";
	}
}
